using System.Collections.Generic;

/// <summary>
/// The trucks the player owns, saved as JSON under the "myfoodtruckdata" key: one grade per truck.
/// </summary>
public class myfoodtruckdata
{
    public List<int> grades = new List<int>();
}
