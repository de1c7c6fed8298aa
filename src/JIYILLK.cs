/*
 * Runs a pair-matching game in which each button's child 0 is a face, scaled to zero while hidden,
 * and two buttons match when their names are equal. The first click on a hidden face reveals it
 * and stores it in select. A second click on a different hidden face reveals it and counts a pair
 * if the names match; otherwise Init hides every face and clears the count. Eight pairs in jd call
 * onOpen.
 */
using DG.Tweening;
using UnityEngine;

public class JIYILLK : baseGuizi {
    public Transform[] btns;
    public Transform select;
    public int jd;

    private void Start() {
        for (int i = 0; i < btns.Length; i++) {
            NewEventInterface.AddOnEvent(btns[i], Click1);
        }
    }
    void Click1(Transform tr) {
        // A face counts as hidden while its x scale is below 0.1; clicks on shown faces, or on the
        // selected face again, do nothing.
        if (select == null && tr.GetChild(0).localScale.x<0.1f) {
            select = tr;
            tr.GetChild(0).DOScale(Vector3.one, 0.2f);
        }
        else if (tr != select) {
            if (tr.GetChild(0).localScale.x<0.1f) {
                if (tr.name == select.name) {
                    tr.GetChild(0).DOScale(Vector3.one, 0.2f);
                    jd++;
                    select = null;
                }
                else {
                    Init();
                }
            }
        }
        Check();
    }
    void OnEnable() {
        Init();
    }
    void Init() {
        jd = 0;
        select = null;
        for (int i = 0; i < btns.Length; i++) {
            // A zero duration hides each face at once.
            btns[i].GetChild(0).DOScale(Vector3.zero, 0);
           
        }
    }
    void Check() {
        if (jd==8) {
            onOpen();
            print("成功");
        }
    }
}
