/*
 * Runs a three-peg stacking puzzle in which each peg is a string of digits in tsv, written bottom
 * first, so its last character is the top piece. A click on a peg button (named 1–3) first selects
 * a non-empty peg. A second click moves that peg's top digit to the clicked peg when the clicked
 * peg is empty or its top digit is smaller, and Show then redraws all three pegs from the strings.
 * Check runs after every click: "1234" on the first peg moves zz to x -150 and back to -67, and
 * "1234" on the second peg calls onOpen and sets isOver, which blocks clicks and skips the reset
 * on enable.
 */
using DG.Tweening;
using UnityEngine;

public class HanNuoTa : baseGuizi {
    public Transform[] btns;
    public Transform t1, t2, t3,zz;
    /// <summary>
    /// Seed values that Init copies into tsv; after that only tsv is read and changed.
    /// </summary>
    public string t1v, t2v, t3v;
    public string[] tsv;
    /// <summary>
    /// 1-based number of the selected peg, or 0 when nothing is selected.
    /// </summary>
    public int selectindex;
    public bool isOver = false;
    private bool isOne = false;
    private bool isTwo = false;
    private void Start() {
        for (int i = 0; i < btns.Length; i++) {
            NewEventInterface.AddOnEvent(btns[i], Click1);
        }
    }
    void OnEnable() {
        if (isOver)
            return;
        Init();
        Show();
    }
    /// <summary>
    /// All four digits start on the third peg, with 4 on top.
    /// </summary>
    void Init() {
        t1v = string.Empty;
        t2v = string.Empty;
        t3v = "1234";
        tsv = new string[3];
        tsv[0] = t1v;
        tsv[1] = t2v;
        tsv[2] = t3v;
        isOne = false;
        isTwo = false;
        selectindex = 0;
    }
    void Click1(Transform tr) {
        if(isOver) {
            return;
        }
        // Second click: the selected top digit is moved or the selection is cancelled; either way
        // the highlight (child 0 of the selected button) is hidden and selectindex goes back to 0.
        if (selectindex != 0) {
            int index = int.Parse(tr.name);
            // Top digit of the selected peg; the first click only selects a non-empty peg.
            int selectvalue = int.Parse(tsv[selectindex - 1][tsv[selectindex - 1].Length - 1].ToString());
            if (tsv[index - 1].Length == 0) {
                print("空交换");
                btns[selectindex - 1].GetChild(0).gameObject.SetActive(false);
                string str = string.Empty;
                // Appends the moved digit as the new top, then rebuilds the source without its
                // last character. Example: source "1234" and an empty target give target "4" and
                // source "123".
                tsv[index - 1] = tsv[index - 1] + tsv[selectindex - 1][tsv[selectindex - 1].Length - 1].ToString();
                for (int i = 0; i < tsv[selectindex - 1].Length - 1; i++) {
                    str = str + tsv[selectindex - 1][i];
                }
                tsv[selectindex - 1] = str;
                Show();
                selectindex = 0;
            }
            else {
                int nowvalue = int.Parse(tsv[index - 1][tsv[index - 1].Length - 1].ToString());
                // A digit may only land on a smaller top digit. Clicking the selected peg again
                // compares its top with itself, fails this test and only deselects.
                if (selectvalue > nowvalue) {
                    btns[selectindex - 1].GetChild(0).gameObject.SetActive(false);
                    print("交换");
                    string str = string.Empty;
                    tsv[index - 1] = tsv[index - 1] + tsv[selectindex - 1][tsv[selectindex - 1].Length - 1].ToString();
                    for (int i = 0; i < tsv[selectindex - 1].Length - 1; i++) {
                        str = str + tsv[selectindex - 1][i];
                    }
                    tsv[selectindex - 1] = str;
                    Show();
                    selectindex = 0;
                }
                else {
                    print( "不交换");
                    btns[selectindex-1].GetChild(0).gameObject.SetActive(false);
                    selectindex = 0;
                }
            }

        }
        else {
            // First click: an empty peg cannot be selected.
            if (tsv[int.Parse(tr.name) - 1].Length == 0) {
                return;
            }
            tr.GetChild(0).gameObject.SetActive(true);
            selectindex = int.Parse(tr.name);
        }
        Check();
    }
    /// <summary>
    /// Each peg has four slot children, each with four piece children. All are hidden, then slot i
    /// shows the child for its digit d (index d-1), so a peg can show at most four digits.
    /// </summary>
    void Show() {
        for (int i = 0; i < 4; i++) {
            t1.GetChild(i).GetChild(0).gameObject.SetActive(false);
            t1.GetChild(i).GetChild(1).gameObject.SetActive(false);
            t1.GetChild(i).GetChild(2).gameObject.SetActive(false);
            t1.GetChild(i).GetChild(3).gameObject.SetActive(false);

            t2.GetChild(i).GetChild(0).gameObject.SetActive(false);
            t2.GetChild(i).GetChild(1).gameObject.SetActive(false);
            t2.GetChild(i).GetChild(2).gameObject.SetActive(false);
            t2.GetChild(i).GetChild(3).gameObject.SetActive(false);

            t3.GetChild(i).GetChild(0).gameObject.SetActive(false);
            t3.GetChild(i).GetChild(1).gameObject.SetActive(false);
            t3.GetChild(i).GetChild(2).gameObject.SetActive(false);
            t3.GetChild(i).GetChild(3).gameObject.SetActive(false);
        }
        for (int i = 0; i < tsv[0].Length; i++) {
            t1.GetChild(i).GetChild(int.Parse(tsv[0][i].ToString()) - 1).gameObject.SetActive(true);
        }
        for (int i = 0; i < tsv[1].Length; i++) {
            t2.GetChild(i).GetChild(int.Parse(tsv[1][i].ToString()) - 1).gameObject.SetActive(true);
        }
        for (int i = 0; i < tsv[2].Length; i++) {
            t3.GetChild(i).GetChild(int.Parse(tsv[2][i].ToString()) - 1).gameObject.SetActive(true);
        }
    }
    void Check() {
        // This holds again on every later click while the first peg stays complete, so the zz
        // tween replays each time.
        if (tsv[0]=="1234") {
            isOne = true;
            zz.DOLocalMoveX(-150, 0.3f).OnComplete(() => {
                zz.DOLocalMoveX(-67, 0.3f);
            });

        }
        if (tsv[1] == "1234") {
            onOpen();
            isOver = true;
            print("成功");
        }
    }
}
