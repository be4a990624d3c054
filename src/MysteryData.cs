/*
 * Probability tables for mystery items: ten rows, each with one weight per MysteryItemType up to
 * Last. InitTotal caches each row's sum and the sum over the item types named in its switch. Both
 * caches are kept out of JSON, so InitTotal has to run after the table is filled or loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public class MysteryData
{
    public List<int[]> List_Prob;
    
    [JsonFx.Json.JsonIgnore]
    public int[] total;
    [JsonFx.Json.JsonIgnore]
    public int[] totalonlyItem;
    public MysteryData()
    {
        List_Prob = new List<int[]>();
        for (int i = 0; i <= 9; i++)
        {
            List_Prob.Add(new int[(int)MysteryItemType.Last]);
        }
    }
    public void InitTotal()
    {
        total = new int[List_Prob.Count];
        totalonlyItem = new int[List_Prob.Count];
        int[] a = null;
        int s = 0;
        int t = 0;

        for (int i = 0; i < List_Prob.Count; i++)
        {
          a = List_Prob[i];
            s = 0;
            t = 0;
            for (int j = 0; j < a.Length; j++)
            {
                s += a[j];
                // Weights for the nine listed types count toward totalonlyItem; e.g. if they sum
                // to 40 and the other columns to 10, total is 50 and totalonlyItem is 40.
                switch ((MysteryItemType)j)
                {
                    case MysteryItemType.Normal:
                    case MysteryItemType.Line:
                    case MysteryItemType.Bomb:
                    case MysteryItemType.XLine:
                    case MysteryItemType.Rainbow:
                    case MysteryItemType.JellyBear:
                    case MysteryItemType.Spiral:
                    case MysteryItemType.TimeBomb:
                    case MysteryItemType.Chameleon:
                        t += a[j];
                    break;
                }
            }
            total[i] = s;
            totalonlyItem[i] = t;
        }
    }
}
