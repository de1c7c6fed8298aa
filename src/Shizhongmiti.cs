/*
 * Runs a clock puzzle in which each click on the hour or minute button adds that hand's step angle
 * and rotates its image to the new z angle over 0.2 seconds. Check then compares the angles with
 * the targets, requiring the hour hand, the minute hand or both according to isSZAns and isFZAns;
 * with neither set, it never opens. Init runs on every enable and puts both hands back at their
 * start angles.
 */
using UnityEngine;
using DG.Tweening;

public class Shizhongmiti : baseGuizi {
    [Header("需要检测时针还是分针还是都检测")]
    public bool isSZAns;
    public bool isFZAns;
    [Header("初始时针和分针的位置")]
    public float startSZvalue;
    public float startFZvalue;
    [Header("时针和分针正确的位置")]
    public float endSZvalue;
    public float endFZvalue;
    [Header("时针和分针每一步的角度")]
    public float SZStepValue;
    public float FZStepValue;
    [Header("时针和分针按钮Tra")]
    public Transform btnSZ;
    public Transform btnFZ;
    [Header("时针和分针的图片")]
    public Transform imageSZ;
    public Transform imageFZ;
    /// <summary>
    /// Current minute and hour angles, in degrees.
    /// </summary>
    public float fzv, szv;
	void Start () {
        NewEventInterface.AddOnEvent(btnSZ, SZClick);
        NewEventInterface.AddOnEvent(btnFZ, FZClick);
    }
    void OnEnable() {
        Init();
    }
    void Init() {
        fzv = startFZvalue;
        szv = startSZvalue;
        SZAni();
        FZAni();
    }
    void FZClick(Transform tr) {
        // Going past ±358 in the step's direction resets the angle to 0, not to the remainder.
        // Example: step 30 from 330 gives 360, which becomes 0; step 25 from 350 gives 375, which
        // also becomes 0 and drops the extra 15.
        fzv =fzv+ FZStepValue;
        if (FZStepValue <0) {
            if (fzv < -358) {
                fzv = 0;
            }
        } else if (FZStepValue > 0) {
            if (fzv > 358) {
                fzv = 0;
            }
        }
        FZAni();
        Check();
    }
    void SZClick(Transform tr) {
        szv = szv + SZStepValue;
        if (SZStepValue < 0) {
            if (szv < -358) {
                szv = 0;
            }
        }
        else if (SZStepValue > 0) {
            if (szv > 358) {
                szv = 0;
            }
        }
        SZAni();
        Check();
    }
    void SZAni() {
        imageSZ.DORotate(new Vector3(0, 0, szv), 0.2f);
    }
    void FZAni() {
        imageFZ.DORotate(new Vector3(0, 0, fzv), 0.2f);
    }

    /// <summary>
    /// Magnitudes are compared, so a hand at -90 matches a target of 90 or -90, and anything within
    /// 2 degrees counts. The two prints log both differences on every click.
    /// </summary>
    void Check() {
        print(Mathf.Abs(Mathf.Abs(endFZvalue) - Mathf.Abs(fzv)));
        print(Mathf.Abs(Mathf.Abs(endSZvalue) - Mathf.Abs(szv)));
        // Each block returns early on a miss, and only the block for the current flag combination
        // can run.
        if (isSZAns && isFZAns) {
            if (Mathf.Abs(Mathf.Abs(endFZvalue) - Mathf.Abs(fzv)) >2) {
                return;
            }
            if (Mathf.Abs(Mathf.Abs(endSZvalue) - Mathf.Abs(szv)) > 2) {
                return;
            }
            if (GetCanOp()) {
                onOpen();
            }
            print("成功");
        }
        if (isSZAns && !isFZAns) {
            if (Mathf.Abs(Mathf.Abs(endSZvalue) - Mathf.Abs(szv)) > 2) {
                return;
            }
            if (GetCanOp()) {
                onOpen();
            }
            print("成功");
        }
        if (!isSZAns && isFZAns) {
            if (Mathf.Abs(Mathf.Abs(endFZvalue) - Mathf.Abs(fzv)) > 2) {
                return;
            }
            if (GetCanOp()) {
                onOpen();
            }
            print("成功");
        }
    }
}
