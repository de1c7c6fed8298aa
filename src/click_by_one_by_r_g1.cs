/*
 * Checks a sequence of clicks against Answerstr, a comma-separated list of digits. Each click
 * passes its object's name, and check accepts it only if it matches the next entry. A wrong digit
 * calls init, which returns index to the start and turns dials 1–3 back to 0; the restart button
 * does the same. Buttons 1–3 also turn 30 degrees per click. When the last entry matches and
 * GetCanOp allows it, onOpen runs and isOver blocks further input.
 */
using UnityEngine;
using DG.Tweening;

public class click_by_one_by_r_g1 : baseGuizi {
    public string Answerstr;
    private string nextNumb;
    private int index;
    /// <summary>
    /// Found by path under this transform in Start; rstartBtn gets the restart handler.
    /// </summary>
    Transform btn1, btn2, btn3, rstartBtn;
    /// <summary>
    /// Click counts for dials 1–3; each dial's angle is its count × 30.
    /// </summary>
    public int star1;
    public int star2;
    public int star3;

    /// <summary>
    /// Answerstr split into entries; it is never assigned when Answerstr is empty.
    /// </summary>
    string[] st;
    private bool isOver;
    
    private void Start() {
        if (Answerstr != string.Empty) {
            st = Answerstr.Split(',');
            index = 0;
        }

        btn1 = transform.Find("btn/1");
        btn2 = transform.Find("btn/2");
        btn3 = transform.Find("btn/3");
        rstartBtn = transform.Find("rstartBtn");

        NewEventInterface.AddOnEvent(rstartBtn, Click);

    }
    /// <summary>
    /// Restart: resets the sequence, then tilts the restart button to 30 degrees and, once that
    /// tween ends, back to 0.
    /// </summary>
    private void Click(Transform tr) {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        init();
        tr.DOLocalRotate(new Vector3(0, 0, 30), 0.2f).OnKill(() => {
            tr.DOLocalRotate(new Vector3(0, 0, 0), 0.2f);
        });
    }
    
    void init() {
        index = 0;
        star1 = 0;
        star2 = 0;
        star3 = 0;
        btn1.DOLocalRotate(new Vector3(0, 0, (star1 * 30)), 0.2f);
        btn2.DOLocalRotate(new Vector3(0, 0, (star2 * 30)), 0.2f);
        btn3.DOLocalRotate(new Vector3(0, 0, (star3 * 30)), 0.2f);
    }

    void OnEnable() {
        // Unity calls OnEnable before Start, so btn1 is still null on the first enable and init
        // waits until Start has found the buttons.
        if (isOver || btn1 == null) return;
        init();
    }
    public void Click1(GameObject go) {
        if (isOver) return;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (go.name == "1") {
            star1++;
            // Twelve clicks reach 360 degrees and wrap the count to 0.
            if ((star1 * 30) >= 360 || (star1 * 30) <= -360) {
                star1 = 0;
            }
            go.transform.DOLocalRotate(new Vector3(0, 0, (star1 * 30)), 0.2f);
            // true means the digit matched and the sequence goes on; false resets it.
            if (check(go.name)) {
                return;
            }
            init();
        }
        else if (go.name == "2") {
            star2++;
            if ((star2 * 30) >= 360 || (star2 * 30) <= -360) {
                star2 = 0;
            }
            go.transform.DOLocalRotate(new Vector3(0, 0, (star2 * 30)), 0.2f);
            if (check(go.name)) {
                return;
            }
            init();
        }
        else if (go.name == "3") {
            star3++;
            if ((star3 * 30) >= 360 || (star3 * 30) <= -360) {
                star3 = 0;
            }
            go.transform.DOLocalRotate(new Vector3(0, 0, (star3 * 30)), 0.2f);
            if (check(go.name)) {
                return;
            }
            init();

        }
        else if (go.name == "4") {
            if (check(go.name)) {
                return;
            }
            init();
        }
        else if (go.name == "5") {
            if (check(go.name)) {
                return;
            }
            init();
        }
        else if (go.name == "6") {
            if (check(go.name)) {
                return;
            }
            init();
        }
        else if (go.name == "7") {
            if (check(go.name)) {
                return;
            }
            init();
        }
        else if (go.name == "8") {
            if (check(go.name)) {
                return;
            }
            init();
        }
        else if (go.name == "9") {
            if (check(go.name)) {
                return;
            }
            init();
        }
        else if (go.name == "0") {
            if (check(go.name)) {
                return;
            }
            init();
        }
    }
    /// <summary>
    /// Compares parsed numbers, so an entry such as "03" matches a click on "3". Example with
    /// Answerstr "3,1,2": clicking 3 moves index to 1, and clicking 2 next fails against 1 and
    /// resets.
    /// </summary>
    bool check(string numb) {
        if (int.Parse(st[index]) == int.Parse(numb)) {
            // On the last entry, check returns false even on a match, so Click1 still calls init.
            // If GetCanOp refuses, the sequence simply starts over.
            if (index == st.Length - 1) {
                print(11);
                if (GetCanOp()) {
                    onOpen();
                    isOver = true;
                }
                return false;
            }
            index++;
            return true;
        }
        return false;
    }
}
