/*
 * Requires a rainbow-burst effect method and a readable, settable rainbow-burst flag.
 */
using UnityEngine;

public interface IRainbowBurst {
    void RainbowBurstEffect();
    bool isRainbowBurst { get; set; }
}
