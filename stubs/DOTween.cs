// Small working replacement for DOTween: only the shortcuts that src/ calls. A tween moves the
// real value from where it is at its first frame to the end value over its duration, linearly,
// and then runs OnComplete and OnKill, as DOTween's auto-kill does.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {
    public delegate void TweenCallback();

    public class Tweener {
        static readonly List<Tweener> running = new List<Tweener>();
        static GameObject updater;

        readonly object target;
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly Vector3 end;
        readonly float duration;
        Vector3 start;
        float elapsed = -1;
        TweenCallback onComplete, onKill;

        internal Tweener(object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration) {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.end = end;
            this.duration = duration;
            if (updater == null) {
                updater = new GameObject("[DOTween]");
                updater.AddComponent<TweenUpdater>();
            }
            running.Add(this);
        }
        public Tweener OnComplete(TweenCallback action) {
            onComplete = action;
            return this;
        }
        public Tweener OnKill(TweenCallback action) {
            onKill = action;
            return this;
        }
        // Kills the target's running tweens; with complete set, a last step of the whole duration ends them.
        internal static int Kill(object target, bool complete) {
            List<Tweener> killed = running.FindAll(t => t.target == target);
            foreach (Tweener t in killed) {
                running.Remove(t);
                if (complete) {
                    t.Step(t.duration);
                } else if (t.onKill != null) {
                    t.onKill();
                }
            }
            return killed.Count;
        }
        bool Step(float dt) {
            if (elapsed < 0) {
                start = getter();
                elapsed = 0;
            }
            elapsed += dt;
            bool done = elapsed >= duration - 0.001f;
            // The value moves linearly in this stub, unlike DOTween, whose default ease is
            // OutQuad, so values part way differ while the end value is the same.
            setter(done ? end : Vector3.Lerp(start, end, elapsed / duration));
            if (done) {
                if (onComplete != null) onComplete();
                if (onKill != null) onKill();
            }
            return done;
        }

        class TweenUpdater : MonoBehaviour {
            void Update() {
                foreach (Tweener t in running.ToArray()) {
                    if (t.Step(Time.deltaTime)) {
                        running.Remove(t);
                    }
                }
            }
        }
    }

    public static class ShortcutExtensions {
        public static int DOKill(this Component target, bool complete = false) {
            return Tweener.Kill(target, complete);
        }
        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) {
            return new Tweener(t, () => t.localScale, v => t.localScale = v, endValue, duration);
        }
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) {
            return new Tweener(t, () => t.localPosition, v => t.localPosition = v, endValue, duration);
        }
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration) {
            return new Tweener(t, () => t.localPosition, v => t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z),
                new Vector3(endValue, 0, 0), duration);
        }
        /// <summary>
        /// This stub turns the local angles, unlike DOTween's DORotate, which tweens the world
        /// rotation; the two agree only under an unrotated parent.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) {
            return t.DOLocalRotate(endValue, duration);
        }
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration) {
            return new Tweener(t, () => t.localEulerAngles, v => t.localEulerAngles = v, endValue, duration);
        }
        public static Tweener DOFade(this Image image, float endValue, float duration) {
            return new Tweener(image, () => new Vector3(image.color.a, 0, 0),
                v => image.color = new Color(image.color.r, image.color.g, image.color.b, v.x), new Vector3(endValue, 0, 0), duration);
        }
    }
}
