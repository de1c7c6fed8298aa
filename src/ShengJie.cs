/*
 * Runs four sliders, each moving its button's child between four positions, indexes 0–3, taken
 * from s1pos…s4pos. A click on a button (named 1–4) moves its slider one index and bounces at the
 * ends. Check calls onOpen when every index equals ans and GetCanOp allows it.
 */
using DG.Tweening;
using UnityEngine;
public class ShengJie : baseGuizi {
    public Transform[]  btns;
    /// <summary>
    /// states holds each slider's step, which is subtracted from sindex: 1 moves towards 0 and -1
    /// towards 3.
    /// </summary>
    public int[] states = new int[] { 1, 1, 1, 1 }, sindex = new int[] { 3, 3, 3, 3 },ans;
    public Vector2[] s1pos;
    public Vector2[] s2pos;
    public Vector2[] s3pos;
    public Vector2[] s4pos;

    /// <summary>
    /// Every enable returns all sliders to index 3; the first snaps into place while the other
    /// three tween.
    /// </summary>
    void OnEnable() {
        states = new int[] { 1, 1, 1, 1 };
        sindex = new int[] { 3, 3, 3, 3 };
        btns[0].GetChild(0).DOLocalMove(s1pos[sindex[0]], 0);
        btns[1].GetChild(0).DOLocalMove(s2pos[sindex[1]], 0.3f);
        btns[2].GetChild(0).DOLocalMove(s3pos[sindex[2]], 0.3f);
        btns[3].GetChild(0).DOLocalMove(s4pos[sindex[3]], 0.3f);
    }
    void Start() {
        for (int i = 0; i < btns.Length; i++) {
            NewEventInterface.AddOnEvent(btns[i], Click1);
        }
    }
    void Click1(Transform tr) {
        int index = int.Parse(tr.name)-1;
        // The step is applied and is then reversed when the new index is 0 or 3. Starting at 3
        // with step 1: 2, 1, 0 (step becomes -1), 1, 2, 3 (step becomes 1), 2 and so on.
        if (sindex[index]-states[index]==0) {
            sindex[index] = sindex[index] - states[index];
            states[index] = -1;
        } else if (sindex[index] - states[index] == 3) {
            sindex[index] = sindex[index] - states[index];
            states[index] = 1;
        } else {
            sindex[index] = sindex[index] - states[index];
        }
        switch (index) {
            case 0:
                tr.GetChild(0).DOLocalMove(s1pos[sindex[index]],0.3f);
                break;
            case 1:
                tr.GetChild(0).DOLocalMove(s2pos[sindex[index]], 0.3f);
                break;
            case 2:
                tr.GetChild(0).DOLocalMove(s3pos[sindex[index]], 0.3f);
                break;
            case 3:
                tr.GetChild(0).DOLocalMove(s4pos[sindex[index]], 0.3f);
                break;
        }
        Check();
    }
    void Check() {
        for (int i = 0; i < 4; i++) {
            // ans must hold four indexes in the range 0–3.
            if (sindex[i] != ans[i] ) {
                return;
            }
        }
        print("成功");
        if (GetCanOp()) {
            onOpen();
        }

    }
}
