/*
 * Per-chapter save record; the constructor zeroes its single private counter.
 */
using UnityEngine;

public class ChapterSD
{

    int imsi; // 임시데이타 값

    public ChapterSD()
    {
        imsi = 0;
    }
}
