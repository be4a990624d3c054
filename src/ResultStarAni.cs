using UnityEngine;

/// <summary>
/// Animation event receiver that forwards keyframe calls to the result popup.
/// </summary>
public class ResultStarAni : MonoBehaviour
{
    public GameResultPop m_gameresultpop;

    /// <summary>
    /// 스타 애니메이션
    /// </summary>
    public void NextSartAni()
    {
        m_gameresultpop.ResultStarNext();
    }
    /// <summary>
    /// 골드 플러스 애니메이션
    /// </summary>
    public void GoldPlusAni()
    {
        m_gameresultpop.RewardGoldSetting();
    }

    public void starEffect()
    {
        m_gameresultpop.starEffect();
    }
}
