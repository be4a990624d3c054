/*
 * Weight table with five rows, each sized to S_TreeItemType.Last. InitTotal stores each row's sum
 * in total, which JSON skips, so it must be called after the rows are filled or loaded.
 */
using UnityEngine;
using System.Collections.Generic;

public class S_TreeData {

    public List<int[]> List_Prob;

    [JsonFx.Json.JsonIgnore]
    public int[] total;

    public S_TreeData()
    {
        List_Prob = new List<int[]>();
        for (int i = 0; i <= 4; i++)
        {
            List_Prob.Add(new int[(int)S_TreeItemType.Last]);
        }
    }

    public void InitTotal()
    {
        total = new int[List_Prob.Count];
        int[] a = null;
        int s = 0;
        for (int i = 0; i < List_Prob.Count; i++)
        {
            a = List_Prob[i];
            s = 0;
            for (int j = 0; j < a.Length; j++)
            {
                s += a[j];
            }
            total[i] = s;
        }
    }
}
