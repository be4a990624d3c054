using UnityEngine;

/// <summary>
/// Times the loading steps in wall-clock time: Start begins a measure, Stop logs its label with
/// the milliseconds since the last Start.
/// </summary>
public static class StopWatch
{
    static readonly System.Diagnostics.Stopwatch Watch = new System.Diagnostics.Stopwatch();

    public static void Start()
    {
        Watch.Restart();
    }

    public static void Stop(string label)
    {
        Debug.Log(label + " " + Watch.ElapsedMilliseconds + " ms");
    }
}
