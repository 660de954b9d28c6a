// Stand-in for DOTween (DG.Tweening.Core): the delegates and the hidden component that drives every tween.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    internal class DOTweenComponent : MonoBehaviour
    {
        internal readonly List<Tween> tweens = new List<Tween>();

        void Update()
        {
            foreach (var t in tweens.ToArray())
                t.Step(Time.deltaTime);
            tweens.RemoveAll(t => t.done);
        }
    }
}
