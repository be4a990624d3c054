// Stand-in for DOTween's (Demigiant) delegates: TweenCallback (DG.Tweening) and the getter/setter
// pair of generic tweens (DG.Tweening.Core).
namespace DG.Tweening
{
    public delegate void TweenCallback();
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}
