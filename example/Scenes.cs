/*
 * Builds, for one script name, the object tree its scene would hold, and sets the component's
 * fields to a setup that a known click path solves; Program and the tests then click by path and
 * read the result. Build makes the root inactive, adds the component and its children, and enables
 * the root last, so OnEnable, and Start on the next frame, see every field already set. Puzzle
 * adds the component with a hidden child named open, which the puzzle's onOpen shows and Opened
 * reads. Node and Row name children by number, so a path such as cells/6 or 9/h reaches one
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene's part: builds each script's objects as its scene would hold them, with the fields
/// an inspector would set, to one solvable setup. Objects are built inactive, then enabled.
/// </summary>
public static class Scenes {
    public static GameObject Build(string script) {
        GameObject go = new GameObject(script);
        // Kept inactive until the end, so adding components sends no OnEnable while their fields
        // are still unset.
        go.SetActive(false);
        Transform t = go.transform;
        switch (script) {
            case "GM":
                GM gm = go.AddComponent<GM>();
                // Three buttons named 1 to 3; a click parses the button's own name, so clicking 3
                // calls OnClick(3).
                foreach (Transform b in Row(t, 1, 3, 0)) {
                    NewEventInterface.AddOnEvent(b, tr => gm.OnClick(int.Parse(tr.name)));
                }
                break;
            case "LoadLevelCQ":
                go.AddComponent<LoadLevelCQ>();
                Node(t, "click");
                break;
            case "deadheiping":
                // The parent matters: Program and the test take a null parent as the sign that the
                // object was destroyed.
                t.SetParent(new GameObject("Canvas").transform);
                go.AddComponent<deadheiping>();
                Node(t, "image").gameObject.AddComponent<Image>().color = new Color(0, 0, 0, 0);
                break;
            case "JIYILLK":
                JIYILLK jiyi = Puzzle<JIYILLK>(t);
                // Card i and card 17 - i share a letter, so cards 1 and 16 hold a, and cards 8 and
                // 9 hold h.
                string pairs = "abcdefghhgfedcba";
                jiyi.btns = new Transform[pairs.Length];
                for (int i = 0; i < pairs.Length; i++) {
                    // Card i + 1 holds one node named by its letter, which holds a child 0, so a
                    // card is clicked at a path such as 16/a.
                    jiyi.btns[i] = Node(Node(t, (i + 1).ToString()), pairs[i].ToString(), 1);
                }
                break;
            case "ShenQiKaoXiang":
                ShenQiKaoXiang kao = Puzzle<ShenQiKaoXiang>(t);
                kao.btns = new Transform[] { Node(t, "leverA"), Node(t, "leverB") };
                kao.startBtn = Node(t, "start");
                kao.step = 10;
                break;
            case "ShengJie":
                ShengJie sheng = Puzzle<ShengJie>(t);
                sheng.btns = Row(t, 1, 4, 1);
                // One array of four positions, 50 apart on y, is shared by all four fields, so an
                // entry changed through one field is seen through all.
                sheng.s1pos = sheng.s2pos = sheng.s3pos = sheng.s4pos = new Vector2[] { new Vector2(0, 0), new Vector2(0, 50), new Vector2(0, 100), new Vector2(0, 150) };
                sheng.ans = new int[] { 2, 1, 1, 2 };
                break;
            case "ShunXuDianJiCaiDeng":
                ShunXuDianJiCaiDeng caiDeng = Puzzle<ShunXuDianJiCaiDeng>(t);
                caiDeng.btns = Row(t, 1, 4, 1);
                caiDeng.ans = "3142";
                break;
            case "ShunXuDianJiZhiZunBan":
                ShunXuDianJiZhiZunBan zhiZun = Puzzle<ShunXuDianJiZhiZunBan>(t);
                zhiZun.btns = Row(t, 1, 4, 1);
                zhiZun.ans = "2413";
                zhiZun.xianzhiname = "1";
                zhiZun.xianzhistring = "24";
                break;
            case "XiangLingJiaoHuan":
                XiangLingJiaoHuan xiang = Puzzle<XiangLingJiaoHuan>(t);
                xiang.btns = Row(t, 1, 4, 4);
                xiang.selectks = Row(Node(t, "select"), 1, 4, 0);
                foreach (Transform s in xiang.selectks) {
                    s.gameObject.SetActive(false);
                }
                // 2314 becomes 1234 by two swaps of neighbours, places 2 and 3 and then places 1
                // and 2, which the test clicks as 2, 3, 1, 2.
                xiang.nowv = "2314";
                xiang.ansv = "1234";
                break;
            case "ChaoGongGeAnDiBan":
                ChaoGongGeAnDiBan chao = Puzzle<ChaoGongGeAnDiBan>(t);
                chao.btns = Row(Node(t, "cells"), 0, 25, 3);
                // 3 marks the plus shape, 1 the empty cell, 2 any other tile.
                chao.endvs = new int[25];
                for (int i = 0; i < 25; i++) {
                    // Cell i is in column i % 5 and row i / 5, so cell 7 (column 2) gets 3 and
                    // cell 6 (column 1, row 1) gets 2.
                    chao.endvs[i] = (i % 5 == 2 || i / 5 == 2) ? 3 : 2;
                }
                // Cloned, so setting startvs below leaves endvs unchanged; without it both fields
                // would be one array.
                chao.startvs = (int[])chao.endvs.Clone();
                // Start and end differ only at cells 6 and 7: the plus tile that belongs at 7 sits
                // at 6, beside the empty cell, so one click on cells/6 solves it.
                chao.startvs[7] = 1;
                chao.startvs[6] = 3;
                break;
            case "HanNuoTa":
                HanNuoTa han = Puzzle<HanNuoTa>(t);
                han.btns = Row(Node(t, "btns"), 1, 3, 1);
                han.t1 = Node(t, "t1");
                han.t2 = Node(t, "t2");
                han.t3 = Node(t, "t3");
                foreach (Transform tower in new Transform[] { han.t1, han.t2, han.t3 }) {
                    Row(tower, 1, 4, 4);
                }
                han.zz = Node(t, "zz");
                han.zz.localPosition = new Vector3(-67, 0, 0);
                break;
            case "ShiZiLiangDeng":
                ShiZiLiangDeng shiZi = Puzzle<ShiZiLiangDeng>(t);
                shiZi.btns = Row(Node(t, "cells"), 0, 25, 1);
                shiZi.czbtn = Node(t, "reset");
                // The cross that a press on the centre cell lights.
                shiZi.ans0 = shiZi.ans4 = new int[] { -1, -1, -1, -1, -1 };
                // Row r, column c is cell r * 5 + c, so ans1[2] is cell 7, ans2 covers cells 11 to
                // 13 and ans3[2] is cell 17.
                shiZi.ans1 = shiZi.ans3 = new int[] { -1, -1, 1, -1, -1 };
                shiZi.ans2 = new int[] { -1, 1, 1, 1, -1 };
                break;
            case "Shizhongmiti":
                Shizhongmiti clock = Puzzle<Shizhongmiti>(t);
                clock.isSZAns = clock.isFZAns = true;
                // With these targets and steps the hour hand needs 3 × 30 = 90 and the minute hand
                // 3 × 60 = 180, three steps each.
                clock.endSZvalue = 90;
                clock.endFZvalue = 180;
                clock.SZStepValue = 30;
                clock.FZStepValue = 60;
                clock.btnSZ = Node(t, "hourBtn");
                clock.btnFZ = Node(t, "minuteBtn");
                clock.imageSZ = Node(t, "hour");
                clock.imageFZ = Node(t, "minute");
                break;
            case "SiGeShiZhong":
                SiGeShiZhong clocks = Puzzle<SiGeShiZhong>(t);
                // Over the 30 step these targets take 1, 2, 1 and 3 steps, the clicks the test
                // makes on btn1 to btn4.
                clocks.endSZ1value = 30;
                clocks.endSZ2value = 60;
                clocks.endSZ3value = 30;
                clocks.endSZ4value = 90;
                clocks.SZStepValue = 30;
                Transform[] btns = Row(t, 1, 4, 0, "btn"), hands = Row(t, 1, 4, 0, "hand");
                clocks.btnSZ1 = btns[0];
                clocks.btnSZ2 = btns[1];
                clocks.btnSZ3 = btns[2];
                clocks.btnSZ4 = btns[3];
                clocks.imageSZ1 = hands[0];
                clocks.imageSZ2 = hands[1];
                clocks.imageSZ3 = hands[2];
                clocks.imageSZ4 = hands[3];
                break;
            case "WuGongGe":
                WuGongGe wu = Puzzle<WuGongGe>(t);
                foreach (Transform tile in Row(Node(t, "btnRoot"), 1, 25, 0)) {
                    NewEventInterface.AddOnEvent(tile, tr => wu.Click1(tr.gameObject));
                }
                foreach (Transform slot in Row(Node(t, "posRoot"), 1, 25, 0)) {
                    int n = int.Parse(slot.name) - 1;
                    // Place n sits at column n % 5 and row n / 5, 100 apart; slot 24 has n = 23
                    // and lands at (300, -400).
                    slot.localPosition = new Vector3(n % 5 * 100, -(n / 5) * 100, 0);
                }
                wu.startv = new int[25];
                for (int i = 0; i < 25; i++) {
                    wu.startv[i] = i + 1;
                }
                // The hole (25) sits two places before the end.
                wu.startv[22] = 25;
                // Tiles 23 and 24 each sit one place right of their own, so sliding 23 and then 24
                // into the hole puts every tile in order.
                wu.startv[23] = 23;
                wu.startv[24] = 24;
                break;
            case "click_by_one_by_r_g1":
                click_by_one_by_r_g1 dials = Puzzle<click_by_one_by_r_g1>(t);
                foreach (Transform dial in Row(Node(t, "btn"), 1, 3, 0)) {
                    NewEventInterface.AddOnEvent(dial, tr => dials.Click1(tr.gameObject));
                }
                Node(t, "rstartBtn");
                dials.Answerstr = "1,2,2,3";
                break;
            case "g1_":
                Puzzle<g1_>(t);
                Row(t, 1, 5, 0, "btn");
                foreach (Transform light in Row(Node(t, "root"), 1, 5, 0)) {
                    light.gameObject.SetActive(false);
                }
                Node(t, "reStartBtn");
                break;
            case "g1_btnClickGame":
                Puzzle<g1_btnClickGame>(t);
                Row(t, 1, 3, 0, "btn");
                Row(t, 1, 3, 6, "root");
                Node(t, "reStart");
                break;
            default:
                // An unknown name gives null, which Program answers with its usage text; the
                // object made above is left inactive without a parent.
                return null;
        }
        // Enabling sends OnEnable through the tree, parents before children, and skips objects set
        // inactive, so open and the selection marks stay hidden.
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// Clicks the object at path under root as the EventSystem would, then runs one second of
    /// frames. False when no object stands at path.
    /// </summary>
    public static bool Click(GameObject root, string path) {
        Transform t = root.transform.Find(path);
        if (t == null) {
            return false;
        }
        Engine.Click(t.gameObject);
        // One second lets tweens and delayed calls of up to that length finish before the next
        // click.
        Engine.Run(1);
        return true;
    }

    /// <summary>
    /// Whether the puzzle has shown what it shows on opening.
    /// </summary>
    public static bool Opened(GameObject root) {
        // Only roots built through Puzzle have a child named open; for the others Find gives null
        // and this throws.
        return root.transform.Find("open").gameObject.activeSelf;
    }

    static T Puzzle<T>(Transform t) where T : baseGuizi, new() {
        T puzzle = t.gameObject.AddComponent<T>();
        puzzle.openGo = Node(t, "open").gameObject;
        puzzle.openGo.SetActive(false);
        return puzzle;
    }

    // An object under parent, with children named 0, 1, ... .
    static Transform Node(Transform parent, string name, int children = 0) {
        Transform t = new GameObject(name).transform;
        t.SetParent(parent);
        Row(t, 0, children, 0);
        return t;
    }

    // count objects under parent named prefix + from, prefix + (from + 1), ..., each with children.
    static Transform[] Row(Transform parent, int from, int count, int children, string prefix = "") {
        Transform[] row = new Transform[count];
        for (int i = 0; i < count; i++) {
            row[i] = Node(parent, prefix + (from + i), children);
        }
        return row;
    }
}
