/*
 * Declares the contract for an ad provider: initialize, check readiness, show with a completion
 * callback.
 */
using System;
using UnityEngine;
public interface IADBase{
    void Show(ADManager.ADType adType,Action<bool,string> onComplete);
    bool isADReady(ADManager.ADType adType);
    void Initialize();
}
