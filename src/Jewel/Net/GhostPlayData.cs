/*
 * Serializable containers for a recorded play: a type, an index, a save time and a list of
 * packets, each a byte payload with a timestamp.
 */
using Facebook.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace Jewel.Net
{
    [Serializable]
    public class GhostPlayPacketData
    {
        public byte[] Data;
        public float TimeStamp;
    }

    [Serializable]
    public class GhostPlayData
    {
        public int PlayType;
        public int index;
        public DateTime SavedTime;
        public List<GhostPlayPacketData> DataList;
    }
}
