// Stand-in for DOTween's (Demigiant, DG.Tweening) enums: Ease, LoopType and RotateMode.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
    }

    public enum LoopType
    {
        /// <summary>Each loop starts again from the start.</summary>
        Restart,
        /// <summary>Loops run forward and backward in turn.</summary>
        Yoyo,
        /// <summary>Each loop goes on from where the last one ended.</summary>
        Incremental,
    }

    public enum RotateMode
    {
        /// <summary>Turns each axis the shortest way, never more than 180 degrees.</summary>
        Fast,
    }
}
