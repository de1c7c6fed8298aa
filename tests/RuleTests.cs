/*
 * The tests build a scene through Play or Scenes, drive it by clicking child paths, and then check
 * the script's public fields or the active flag, rotation or position of child objects. Play.Scene
 * runs the first frame before it clicks. Tests that edit a script's fields first call Scenes.Build
 * and then Play.Reenable, so the edited values are in place before any click. Lights and Counts at
 * the end read which children of a root are active.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The rules and branches that the jobs rest on, related cases grouped.
public class RuleTests {
    [Fact]
    public void WrongPressesResetProgressAndMarks() {
        // Clicking 3 and then 2 is the wrong order, so the progress string ends empty and neither
        // button's first-child mark stays shown.
        GameObject caiDeng = Play.Scene("ShunXuDianJiCaiDeng", "3", "2");
        Assert.Equal("", caiDeng.GetComponent<ShunXuDianJiCaiDeng>().now);
        Assert.False(Play.Active(caiDeng, "3/0") || Play.Active(caiDeng, "2/0"));

        GameObject zhiZun = Play.Scene("ShunXuDianJiZhiZunBan", "1", "2", "1");
        ShunXuDianJiZhiZunBan zhiZunBan = zhiZun.GetComponent<ShunXuDianJiZhiZunBan>();
        // The sequence 1, 2, 1 leaves "2" as progress. The next click, 4, moves the shown mark
        // from 2 to 4, and a following 3 clears progress.
        Assert.Equal("2", zhiZunBan.now);
        Play.Click(zhiZun, "4");
        Assert.False(Play.Active(zhiZun, "2/0"));
        Assert.True(Play.Active(zhiZun, "4/0"));
        Play.Click(zhiZun, "3");
        Assert.Equal("", zhiZunBan.now);

        // A wrong dial restarts the order: 2, 2, 3 alone must not open it.
        GameObject dials = Play.Scene("click_by_one_by_r_g1", "btn/1", "btn/3", "btn/2", "btn/2", "btn/3");
        // Because the order starting 1, 3 is wrong, dial 1's z rotation is back at 0 after the
        // later presses.
        Assert.False(Scenes.Opened(dials));
        Assert.Equal(0f, Play.Turn(dials, "btn/1"));
        // rstartBtn between the presses also restarts the order, so 2 and 3 after it do not open
        // the lock, and dial 2 ends unturned.
        Play.Click(dials, "btn/1", "btn/2", "rstartBtn", "btn/2", "btn/3");
        Assert.False(Scenes.Opened(dials));
        Assert.Equal(0f, Play.Turn(dials, "btn/2"));
    }

    [Fact]
    public void RefusedMovesChangeNothing() {
        // The moves the game refuses among these six presses leave tsv as the three asserted
        // strings and no mark shown on btns/2.
        GameObject han = Play.Scene("HanNuoTa", "btns/3", "btns/1", "btns/3", "btns/2", "btns/2", "btns/1");
        Assert.Equal(new[] { "4", "3", "12" }, han.GetComponent<HanNuoTa>().tsv);
        Assert.False(Play.Active(han, "btns/2/0"));

        // Swapping 1 with 3 is refused, so v keeps "2314" and select/1 stays hidden.
        GameObject xiang = Play.Scene("XiangLingJiaoHuan", "1", "3");
        Assert.Equal("2314", xiang.GetComponent<XiangLingJiaoHuan>().v);
        Assert.False(Play.Active(xiang, "select/1"));

        // Neither cell 1 nor cell 21 moves, so both x positions stay 0.
        GameObject wu = Play.Scene("WuGongGe", "btnRoot/1", "btnRoot/21");
        Assert.Equal(0f, wu.transform.Find("btnRoot/1").localPosition.x);
        Assert.Equal(0f, wu.transform.Find("btnRoot/21").localPosition.x);

        // The empty cell at a row's end is no neighbour of the next row's first cell, nor the reverse.
        GameObject chao = Scenes.Build("ChaoGongGeAnDiBan");
        ChaoGongGeAnDiBan board = chao.GetComponent<ChaoGongGeAnDiBan>();
        // Each pair holds the index of the lone 1 in startvs and the cell to click. With 25 cells
        // in rows of five, 4|5, 9|10, 14|15 and 19|20 are row boundaries. If nowvs keeps 1 at that
        // index, the click across the boundary was refused.
        foreach (int[] edge in new[] { new[] { 5, 4 }, new[] { 10, 9 }, new[] { 19, 20 }, new[] { 14, 15 } }) {
            board.startvs = Enumerable.Repeat(2, 25).ToArray();
            board.startvs[edge[0]] = 1;
            Play.Reenable(chao);
            Play.Click(chao, "cells/" + edge[1]);
            Assert.Equal(1, board.nowvs[edge[0]]);
        }
    }

    [Fact]
    public void JIYILLK_AMismatchTurnsEveryCardFaceDown() {
        // The last two flips differ, so jd drops to 0 and every card's first child has x scale 0,
        // including the cards flipped earlier.
        GameObject go = Play.Scene("JIYILLK", "1/a", "16/a", "2/b", "3/c");
        Assert.Equal(0, go.GetComponent<JIYILLK>().jd);
        Assert.All(go.GetComponent<JIYILLK>().btns, card => Assert.Equal(0f, card.GetChild(0).localScale.x));
    }

    [Fact]
    public void SlidersAndLeversTurnAtTheirEnds() {
        GameObject sheng = Play.Scene("ShengJie");
        // Each click on slider 1 records sindex[0]. The values run 2, 1, 0, then reverse and climb
        // to 3, then reverse again, so the direction flips at each end.
        int[] steps = Enumerable.Range(0, 7).Select(i => {
            Play.Click(sheng, "1");
            return sheng.GetComponent<ShengJie>().sindex[0];
        }).ToArray();
        Assert.Equal(new[] { 2, 1, 0, 1, 2, 3, 2 }, steps);

        GameObject kao = Play.Scene("ShenQiKaoXiang");
        // The lever reverses between click indexes 9 and 10 (-130 then -120) and again between 19
        // and 20 (-30 then -40).
        float[] angles = Enumerable.Range(0, 21).Select(i => {
            Play.Click(kao, "leverA");
            return Play.Turn(kao, "leverA");
        }).ToArray();
        Assert.Equal(-130f, angles[9]);
        Assert.Equal(-120f, angles[10]);
        Assert.Equal(-30f, angles[19]);
        Assert.Equal(-40f, angles[20]);
    }

    [Fact]
    public void ClockHandsWrapToZeroAndMatchByAbsoluteValue() {
        GameObject clock = Scenes.Build("Shizhongmiti");
        Shizhongmiti miti = clock.GetComponent<Shizhongmiti>();
        // With negative steps, three hour clicks and three minute clicks still open the clock.
        // Three more minute clicks make six steps of -60, which is -360, and fzv wraps to 0.
        miti.SZStepValue = -30;
        miti.FZStepValue = -60;
        Play.Reenable(clock);
        Play.Click(clock, "hourBtn", "hourBtn", "hourBtn", "minuteBtn", "minuteBtn", "minuteBtn");
        Assert.True(Scenes.Opened(clock));
        Play.Click(clock, "minuteBtn", "minuteBtn", "minuteBtn");
        Assert.Equal(0f, miti.fzv);

        GameObject four = Scenes.Build("SiGeShiZhong");
        four.GetComponent<SiGeShiZhong>().SZStepValue = -30;
        Play.Reenable(four);
        Play.Click(four, "btn1", "btn2", "btn2", "btn3", "btn4", "btn4", "btn4");
        Assert.True(Scenes.Opened(four));
        // These eleven clicks plus the earlier one make twelve steps of -30, which is -360, so
        // szv1 wraps to 0.
        Play.Click(four, "btn1", "btn1", "btn1", "btn1", "btn1", "btn1", "btn1", "btn1", "btn1", "btn1", "btn1");
        Assert.Equal(0f, four.GetComponent<SiGeShiZhong>().szv1);
    }

    [Fact]
    public void EdgePressesClampsAndRestarts() {
        // Cell 4 ends the first row. Clicking it lights cells 4, 3 and 9 but not cell 5.
        GameObject shiZi = Play.Scene("ShiZiLiangDeng", "cells/4");
        int[] lit = Enumerable.Range(0, 25).Where(i => Play.Active(shiZi, "cells/" + i + "/0")).ToArray();
        Assert.Equal(new[] { 3, 4, 9 }, lit);
        Play.Click(shiZi, "reset");
        Assert.DoesNotContain(Enumerable.Range(0, 25), i => Play.Active(shiZi, "cells/" + i + "/0"));

        // Pressing btn2 twice leaves root children 2 and 3 active, and reStartBtn clears both.
        GameObject g1 = Play.Scene("g1_", "btn2", "btn2");
        Assert.Equal(new[] { "2", "3" }, Lights(g1, "root"));
        Play.Click(g1, "reStartBtn");
        Assert.Empty(Lights(g1, "root"));

        GameObject counters = Play.Scene("g1_btnClickGame", "btn1", "btn1");
        Assert.Equal(new[] { 6, 1, 4 }, Counts(counters));
        // Four btn2 presses bring the first and third counts to 0 and no lower, and reStart sets
        // them to 2, 5, 4.
        Play.Click(counters, "btn2", "btn2", "btn2", "btn2");
        Assert.Equal(new[] { 0, 1, 0 }, Counts(counters));
        Play.Click(counters, "reStart");
        Assert.Equal(new[] { 2, 5, 4 }, Counts(counters));
    }

    [Fact]
    public void GetCanOpStopsASecondOpening() {
        GameObject go = Play.Scene("g1_", "btn3", "btn4", "btn2", "btn1");
        // The open object is hidden and the winning order is replayed. All five lights come on,
        // yet the scene does not open a second time.
        go.transform.Find("open").gameObject.SetActive(false);
        Play.Click(go, "reStartBtn", "btn3", "btn4", "btn2", "btn1");
        Assert.Equal(5, Lights(go, "root").Length);
        Assert.False(Scenes.Opened(go));
    }

    [Fact]
    public void LoadLevelCQ_WithIsAutoLoadsOnEnable() {
        GameObject go = Scenes.Build("LoadLevelCQ");
        // With cur_level at 7, enabling the object with isAuto set loads build index 8.
        GameManager.cur_level = 7;
        go.SetActive(false);
        go.GetComponent<LoadLevelCQ>().isAuto = true;
        go.SetActive(true);
        Assert.Equal(8, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void click_by_one_by_r_g1_EnablesBeforeAndAfterStart() {
        GameObject go = null;
        // Console output is captured during the first frame and the click, so any exception text
        // printed there fails the test.
        string output = Play.Output(() => go = Play.Scene("click_by_one_by_r_g1", "btn/1"));
        Assert.DoesNotContain("Exception", output);
        Play.Reenable(go);
        Engine.Run(1);
        Assert.Equal(0f, Play.Turn(go, "btn/1"));
        Play.Click(go, "btn/2", "btn/2", "btn/3");
        Assert.False(Scenes.Opened(go));
    }

    /// <summary>
    /// Returns, in child order, the names of the active direct children of root.
    /// </summary>
    static string[] Lights(GameObject go, string root) {
        Transform r = go.transform.Find(root);
        return Enumerable.Range(0, r.childCount).Select(r.GetChild).Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();
    }

    static int[] Counts(GameObject go) {
        // Counts the active children under root1, root2 and root3, in that order.
        return new[] { "root1", "root2", "root3" }.Select(r => Lights(go, r).Length).ToArray();
    }
}
