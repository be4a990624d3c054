// Stand-in for the LightningBolt asset (DigitalRuby.LightningBolt.LightningBoltScript; its
// LightningBoltAnimationMode stays in src): the component holds the bolt's settings; nothing is drawn, so
// Trigger has nothing to do.
using UnityEngine;

namespace DigitalRuby.LightningBolt
{
    [RequireComponent(typeof(LineRenderer))]
    public class LightningBoltScript : MonoBehaviour
    {
        public GameObject StartObject;
        public Vector3 StartPosition;
        public GameObject EndObject;
        public Vector3 EndPosition;
        public int Columns;
        public LightningBoltAnimationMode AnimationMode;

        public void Trigger()
        {
        }
    }
}
