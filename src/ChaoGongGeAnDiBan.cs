/*
 * Runs a sliding-tile puzzle on 25 buttons. nowvs holds one value per cell, read row by row in
 * rows of five, and the value 1 marks the empty cell. A click on a cell, whose button name is its
 * index, swaps it with an up, down, left or right neighbour that is empty. UpdateImage then
 * redraws every button, and Check compares the centre cross of the grid with endvs. OnEnable
 * copies startvs into nowvs, so the puzzle starts over each time the object is enabled.
 */
using UnityEngine;

public class ChaoGongGeAnDiBan : baseGuizi {
    /// <summary>
    /// Buttons in grid order; each name is parsed as its cell index 0–24, and child k of a button
    /// is shown when its cell holds k+1.
    /// </summary>
    public Transform[] btns;
    /// <summary>
    /// startvs is the layout restored on enable, endvs the target layout and nowvs the live one; a
    /// cell holding 1 is empty.
    /// </summary>
    public int[] startvs, endvs, nowvs;

    void Start() {
        for (int i = 0; i < btns.Length; i++) {
            NewEventInterface.AddOnEvent(btns[i], Click1);
        }
    }
    /// <summary>
    /// Branches on where the cell lies: corners, top and bottom edges, left and right columns, then
    /// interior cells. Neighbours are index±1 for left and right and index±5 for up and down, and
    /// each branch reads only the neighbours that exist. The first neighbour found holding 1 wins,
    /// in the order each branch lists. Example: clicking 7 (row 1, column 2) with nowvs[12]==1
    /// tries 2, then 8, then 12, and moves the tile down.
    /// </summary>
    void Click1(Transform tr) {
        int index = int.Parse(tr.name);
        if (index == 0) {
            if (nowvs[index + 1] == 1) {
                // The neighbour held 1, so writing the clicked value there and 1 back here is a
                // swap.
                nowvs[index + 1] = nowvs[index];
                nowvs[index] = 1;
            } else if (nowvs[index + 5] == 1) {
                nowvs[index + 5] = nowvs[index];
                nowvs[index] = 1;
            }
        } else if (index == 4) {
            if (nowvs[index - 1] == 1) {
                nowvs[index - 1] = nowvs[index];
                nowvs[index] = 1;
            } else if (nowvs[index + 5] == 1) {
                nowvs[index + 5] = nowvs[index];
                nowvs[index] = 1;
            }
        } else if (index == 20) {
            if (nowvs[index - 5] == 1) {
                nowvs[index - 5] = nowvs[index];
                nowvs[index] = 1;
            } else if (nowvs[index + 1] == 1) {
                nowvs[index + 1] = nowvs[index];
                nowvs[index] = 1;
            }
        } else if (index == 24) {
            if (nowvs[index - 5] == 1) {
                nowvs[index - 5] = nowvs[index];
                nowvs[index] = 1;
            } else if (nowvs[index - 1] == 1) {
                nowvs[index - 1] = nowvs[index];
                nowvs[index] = 1;
            }
        } else if (index == 1 || index == 2 || index == 3) {
            if (nowvs[index + 1] == 1) {
                nowvs[index + 1] = nowvs[index];
                nowvs[index] = 1;
            } else if (nowvs[index + 5] == 1) {
                nowvs[index + 5] = nowvs[index];
                nowvs[index] = 1;
            } else if (nowvs[index - 1] == 1) {
                nowvs[index - 1] = nowvs[index];
                nowvs[index] = 1;
            }
        } else if (index == 21 || index == 22 || index == 23) {
            if (nowvs[index + 1] == 1) {
                nowvs[index + 1] = nowvs[index];
                nowvs[index] = 1;
            } else if (nowvs[index - 5] == 1) {
                nowvs[index - 5] = nowvs[index];
                nowvs[index] = 1;
            } else if (nowvs[index - 1] == 1) {
                nowvs[index - 1] = nowvs[index];
                nowvs[index] = 1;
            }
        } else if (index == 5 || index == 10 || index == 15) {
            if (nowvs[index + 1] == 1) {
                nowvs[index + 1] = nowvs[index];
                nowvs[index] = 1;
            } else if (nowvs[index + 5] == 1) {
                nowvs[index + 5] = nowvs[index];
                nowvs[index] = 1;
            } else if (nowvs[index - 5] == 1) {
                nowvs[index - 5] = nowvs[index];
                nowvs[index] = 1;
            }
        } else if (index == 9 || index == 14 || index == 19) {
            if (nowvs[index - 1] == 1) {
                nowvs[index - 1] = nowvs[index];
                nowvs[index] = 1;
            } else if (nowvs[index + 5] == 1) {
                nowvs[index + 5] = nowvs[index];
                nowvs[index] = 1;
            } else if (nowvs[index - 5] == 1) {
                nowvs[index - 5] = nowvs[index];
                nowvs[index] = 1;
            }
        } else if (nowvs[index - 5] == 1) {
            nowvs[index - 5] = nowvs[index];
            nowvs[index] = 1;
        } else if (nowvs[index + 1] == 1) {
            nowvs[index + 1] = nowvs[index];
            nowvs[index] = 1;
        } else if (nowvs[index + 5] == 1) {
            nowvs[index + 5] = nowvs[index];
            nowvs[index] = 1;
        } else if (nowvs[index - 1] == 1) {
            nowvs[index - 1] = nowvs[index];
            nowvs[index] = 1;
        }
        // Redraw before checking, so the last move is shown even when it solves the puzzle.
        UpdateImage();
        Check();
    }
    void OnEnable() {
        Init();
    }
    /// <summary>
    /// Only cells 2, 7, 12, 17 and 22 (the middle column) and 10–14 (the middle row) are compared;
    /// the other sixteen may hold anything. Check runs after every click, so each later click that
    /// leaves the cross matching calls onOpen again.
    /// </summary>
    void Check() {
        if (nowvs[2] == endvs[2] && nowvs[7] == endvs[7] &&
           nowvs[10] == endvs[10] && nowvs[11] == endvs[11] && nowvs[12] == endvs[12] && nowvs[13] == endvs[13] && nowvs[14] == endvs[14] &&
           nowvs[17] == endvs[17] && nowvs[22] == endvs[22]) {
            onOpen();
            print("成功");
        }

    }
    void Init() {
        // Clone gives nowvs its own array, so moves never alter startvs and each enable starts
        // from the same layout.
        nowvs = startvs == null ? null : (int[])startvs.Clone();
        UpdateImage();
    }
    /// <summary>
    /// For each button, hides every child and then shows child nowvs[i]-1, so value 1 shows child
    /// 0. btns and nowvs share the same index, so both must list the 25 cells in the same order.
    /// </summary>
    void UpdateImage() {
        for (int i = 0; i < btns.Length; i++) {
            for (int j = 0; j < btns[i].childCount; j++) {
                btns[i].GetChild(j).gameObject.SetActive(false);
            }
            btns[i].GetChild(nowvs[i] - 1).gameObject.SetActive(true);
        }
    }
}
