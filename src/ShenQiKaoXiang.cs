/*
 * Two dials each turn on z by step per click, sweeping down from -30 to about -124 and back up.
 * The start button calls onOpen only when both angles are exactly -100.
 */
using DG.Tweening;
using UnityEngine;

public class ShenQiKaoXiang : baseGuizi {
    public Transform[] btns;
    public Transform startBtn;
    public float av, bv, step;
    public bool isFZA, isFZB;
	void Start () {
        NewEventInterface.AddOnEvent(btns[0], Click1);
        NewEventInterface.AddOnEvent(btns[1], Click2);
        NewEventInterface.AddOnEvent(startBtn, Click0);

    }
    /// <summary>
    /// Resets both angles to -30 at once but keeps isFZA and isFZB, so a dial may start moving
    /// upwards after being re-enabled.
    /// </summary>
    void OnEnable() {
        av = -30;
        bv = -30;
        btns[0].DORotate(new Vector3(0,0,av),0);
        btns[1].DORotate(new Vector3(0, 0, bv), 0);
    }
	/// <summary>
	/// isFZA false means the dial is decreasing. The limit test uses the angle after this click,
	/// and the click still moves, so the dial turns back one step past the limit. Example with step
	/// 10: -30, -40 … -120, then -130 sets isFZA; later clicks rise back to -30, which clears it
	/// again.
	/// </summary>
	void Click1 (Transform go) {
        if (isFZA) {
            if (av+step > -31) {
                isFZA = false;
            }
            av = av + step;
            btns[0].DORotate(new Vector3(0, 0, av), 0.2f);
        }
        else {
            if (av - step <-124) {
                isFZA = true;
            }
            av = av - step;
            btns[0].DORotate(new Vector3(0,0,av),0.2f);
        }
	}
    void Click2(Transform go) {
        if (isFZB) {
            if (bv +step > -31) {
                isFZB = false;
            }
            bv = bv + step;
            btns[1].DORotate(new Vector3(0, 0, bv), 0.2f);
        }
        else {
            if (bv -step < -124) {
                isFZB = true;
            }
            bv = bv - step ;
            btns[1].DORotate(new Vector3(0, 0, bv), 0.2f);
        }
    }
    void Click0(Transform go) {
        // The comparison is exact: with step 10, each dial reaches -100 after seven downward
        // clicks.
        if (av == -100 && bv == -100) {
            onOpen();
            print("成功");

        }
    }
	
}
