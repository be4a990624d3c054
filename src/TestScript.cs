/*
 * Keeps static counters and start and end times for a repeated simulation. ShowTestLog writes them
 * to the console along with the elapsed time and the average loops per run; for example, 50000
 * loops over 10000 runs gives 5.
 */
using UnityEngine;

public class TestScript
{
    public static int TestCnt = 10000;
    public static int LoopCnt;
    public static int WorkCnt;
    public static int SetColorCnt;
    public static float StartTime;
    public static float EndTime;

    public static void Init()
    {
        LoopCnt = 0;
        SetColorCnt = 0;
    }


    public static void ShowTestLog()
    {
        Debug.Log("시뮬레이션횟수 : " + TestCnt);
        Debug.Log("총루프반복횟수 : " + LoopCnt);
        Debug.Log("블럭단위작업횟수 : " + WorkCnt);
        Debug.Log("총타입바꾼횟수 : " + SetColorCnt);
        var t = EndTime - StartTime;
        Debug.Log("걸린 시간 : " + t.ToString());

        Debug.Log("1회당루프횟수 : " + (float)LoopCnt / (float)TestCnt);
    }

    
}
