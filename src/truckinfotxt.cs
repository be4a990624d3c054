using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the labels that TruckInfoPop fills in order, one label per bonus line.
/// </summary>
public class truckinfotxt : MonoBehaviour {
    public List<UILabel> infotxt = new List<UILabel>();

}
