// Stand-in for the Pixelplacement tween library: tweens do nothing here.
using System;
using UnityEngine;

namespace Pixelplacement
{
    public static class Tween
    {
        public enum LoopType { None }
        public static AnimationCurve EaseIn { get; } = new();
        public static void Position(Transform target, Vector3 endValue, float duration, float delay, AnimationCurve easeCurve = null,
            LoopType loop = LoopType.None, Action startCallback = null, Action completeCallback = null, bool obeyTimescale = true) { }
    }
}
