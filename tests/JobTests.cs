/*
 * Plays each puzzle's winning clicks through Scenes, checks that it is still closed one click
 * short and open after the last, then checks the marks left on its objects, such as which child
 * shows or where a hand points. Engine's frame clock, its list of behaviours, the active scene and
 * GameManager.cur_level are statics, so they carry over between tests, which xUnit runs one after
 * another within this class. A test that needs a starting level sets it itself. Several tests
 * capture console output to see that the common button sound played.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job of ../shared/JOBS.md, through the example's scenes and the click path.
public class JobTests {
    /// <summary>
    /// The line AudioSource.PlayOneShot prints for a clip named btnCommon.
    /// </summary>
    const string Sound = "sound: btnCommon";

    [Fact]
    public void GM_LoadsTheLevelOnItsButton() {
        Play.Scene("GM", "3");
        Assert.Equal(3, GameManager.cur_level);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void LoadLevelCQ_LoadsTheNextLevel() {
        // Set first, since the static keeps whatever an earlier test left; from 4 the next level
        // is 5.
        GameManager.cur_level = 4;
        Play.Scene("LoadLevelCQ", "click");
        Assert.Equal(5, GameManager.cur_level);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void deadheiping_FadesInAndOutThenIsDestroyed() {
        GameObject go = Play.Scene("deadheiping");
        Image image = go.transform.GetChild(0).GetComponent<Image>();
        Engine.Run(1);
        // Precision 1 compares to one decimal: the alpha is 0.5 at 1 s, 1 at 2 s, and 0.5 again at
        // 3 s on the way down.
        Assert.Equal(0.5f, image.color.a, 1);
        Engine.Run(1);
        Assert.Equal(1f, image.color.a, 1);
        Engine.Run(1);
        Assert.Equal(0.5f, image.color.a, 1);
        // Still attached before the fade ends; Destroy detaches the object, so a null parent
        // afterwards shows it was destroyed.
        Assert.NotNull(go.transform.parent);
        Engine.Run(1.1f);
        Assert.Equal(0f, image.color.a, 2);
        Assert.Null(go.transform.parent);
    }

    [Fact]
    public void JIYILLK_EightPairsOpen() {
        // Clicking a matched card again selects nothing, so the next pair still counts.
        GameObject go = Play.Scene("JIYILLK", "1/a", "16/a", "1/a", "2/b", "15/b", "3/c", "14/c", "4/d", "13/d",
            "5/e", "12/e", "6/f", "11/f", "7/g", "10/g", "8/h");
        Assert.False(Scenes.Opened(go));
        Play.Click(go, "9/h");
        Assert.True(Scenes.Opened(go));
        Assert.Equal(1f, go.transform.Find("9/h").GetChild(0).localScale.x);
    }

    [Fact]
    public void ShenQiKaoXiang_BothLeversAtMinus100Open() {
        GameObject go = Play.Scene("ShenQiKaoXiang");
        for (int i = 0; i < 7; i++) {
            Play.Click(go, "leverA", "leverB");
        }
        // Seven clicks of each lever bring leverA to -100, yet only start opens it.
        Assert.Equal(-100f, Play.Turn(go, "leverA"));
        Assert.False(Scenes.Opened(go));
        Play.Click(go, "start");
        Assert.True(Scenes.Opened(go));
    }

    [Fact]
    public void ShengJie_SlidersAtTheAnswerOpen() {
        // Five clicks leave it one short; the sixth, on 4, opens it, and slider 1 then stands at
        // 100, the third of the shared positions.
        GameObject go = Play.Scene("ShengJie", "1", "2", "2", "3", "3");
        Assert.False(Scenes.Opened(go));
        Play.Click(go, "4");
        Assert.True(Scenes.Opened(go));
        Assert.Equal(100f, go.transform.Find("1/0").localPosition.y);
    }

    [Fact]
    public void ShunXuDianJiCaiDeng_TheOrderOpens() {
        GameObject go = Play.Scene("ShunXuDianJiCaiDeng", "3", "1", "4");
        Assert.False(Scenes.Opened(go));
        Play.Click(go, "2");
        Assert.True(Scenes.Opened(go));
        Assert.True(Play.Active(go, "1/0") && Play.Active(go, "4/0"));
    }

    [Fact]
    public void ShunXuDianJiZhiZunBan_TheOrderOpensAndThenInputStops() {
        // Once open, input stops: the extra click on 2 leaves now as 2413.
        GameObject go = Play.Scene("ShunXuDianJiZhiZunBan", "2", "4", "1", "3");
        Assert.True(Scenes.Opened(go));
        Assert.True(Play.Active(go, "3/0"));
        Assert.False(Play.Active(go, "1/0"));
        Play.Click(go, "2");
        Assert.Equal("2413", go.GetComponent<ShunXuDianJiZhiZunBan>().now);
    }

    [Fact]
    public void XiangLingJiaoHuan_NeighbourSwapsOpen() {
        GameObject go = Play.Scene("XiangLingJiaoHuan", "2", "3", "1");
        Assert.False(Scenes.Opened(go));
        Play.Click(go, "2");
        Assert.True(Scenes.Opened(go));
        Assert.True(Play.Active(go, "1/0") && Play.Active(go, "2/1"));
    }

    [Fact]
    public void ChaoGongGeAnDiBan_ACellSlidesIntoTheEmptyCellAndOpens() {
        // The one click slides the plus tile from cell 6 into the empty cell 7; child 0 then shows
        // at 6 and child 2 at 7, matching values 1 and 3.
        GameObject go = Play.Scene("ChaoGongGeAnDiBan", "cells/6");
        Assert.True(Scenes.Opened(go));
        Assert.True(Play.Active(go, "cells/6/0") && Play.Active(go, "cells/7/2"));
    }

    [Fact]
    public void HanNuoTa_AllDiscsOnTheSecondTowerOpen() {
        GameObject go = Play.Scene("HanNuoTa");
        // Read as from-to pairs, these 29 clicks and the last one make the 15 moves that carry
        // four discs from tower 3 to tower 2, never a larger disc on a smaller; 15 is the fewest
        // for four discs.
        string moves = "3 1 3 2 1 2 3 1 2 3 2 1 3 1 3 2 1 2 1 3 2 3 1 2 3 1 3 2 1";
        Play.Click(go, moves.Split(' ').Select(n => "btns/" + n).ToArray());
        Assert.False(Scenes.Opened(go));
        Play.Click(go, "btns/2");
        Assert.True(Scenes.Opened(go));
        Assert.True(Play.Active(go, "t2/1/0") && Play.Active(go, "t2/4/3"));
        Assert.False(Play.Active(go, "t3/1/0"));
    }

    [Fact]
    public void ShiZiLiangDeng_ACrossOpens() {
        GameObject go = Play.Scene("ShiZiLiangDeng", "cells/12");
        Assert.True(Scenes.Opened(go));
        Assert.True(Play.Active(go, "cells/7/0") && Play.Active(go, "cells/11/0") && Play.Active(go, "cells/17/0"));
    }

    [Fact]
    public void Shizhongmiti_BothHandsOnTargetOpen() {
        // Three hour clicks reach 90 and two minute clicks 120; the third minute click reaches 180
        // and opens.
        GameObject go = Play.Scene("Shizhongmiti", "hourBtn", "hourBtn", "hourBtn", "minuteBtn", "minuteBtn");
        Assert.False(Scenes.Opened(go));
        Play.Click(go, "minuteBtn");
        Assert.True(Scenes.Opened(go));
        Assert.Equal(90f, Play.Turn(go, "hour"));
    }

    [Fact]
    public void SiGeShiZhong_FourHandsOnTargetOpen() {
        GameObject go = Play.Scene("SiGeShiZhong", "btn1", "btn2", "btn2", "btn3", "btn4", "btn4");
        Assert.False(Scenes.Opened(go));
        Play.Click(go, "btn4");
        Assert.True(Scenes.Opened(go));
        Assert.Equal(90f, Play.Turn(go, "hand4"));
    }

    [Fact]
    public void WuGongGe_TilesSlideIntoOrderAndOpen() {
        GameObject go = Play.Scene("WuGongGe");
        // A tile clicked again mid-slide slides back, and the hole stays on the grid.
        Engine.Click(go.transform.Find("btnRoot/23").gameObject);
        Engine.Run(0.1f);
        string output = Play.Output(() => Play.Click(go, "btnRoot/23", "btnRoot/23", "btnRoot/24"));
        Assert.True(Scenes.Opened(go));
        Assert.Contains(Sound, output);
        // Tile 23 rests at place 22, x = 22 % 5 × 100 = 200; tile 24 at place 23, x = 300.
        Assert.Equal(200f, go.transform.Find("btnRoot/23").localPosition.x);
        Assert.Equal(300f, go.transform.Find("btnRoot/24").localPosition.x);

        ArrayList items = new ArrayList(Enumerable.Range(1, 25).ToArray());
        ArrayList shuffled = go.GetComponent<WuGongGe>().RandomSort(items);
        Assert.Equal(items.Cast<int>(), shuffled.Cast<int>().OrderBy(n => n));
        int[] order = shuffled.Cast<int>().Where(n => n != 25).ToArray();
        // less counts pairs in ascending order with the hole (25) left out. Of 24 tiles there are
        // 276 pairs, an even number, so an even less means an even count of inversions, the known
        // condition for a board five wide to be solvable.
        int less = Enumerable.Range(0, order.Length).Sum(i => order.Take(i).Count(n => n < order[i]));
        Assert.Equal(0, less % 2);
    }

    [Fact]
    public void click_by_one_by_r_g1_DialsInOrderOpenOnce() {
        GameObject go = Play.Scene("click_by_one_by_r_g1", "btn/1", "btn/2", "btn/2");
        Assert.Equal(60f, Play.Turn(go, "btn/2"));
        string output = Play.Output(() => Play.Click(go, "btn/3"));
        Assert.True(Scenes.Opened(go));
        Assert.Contains(Sound, output);
        // Open is hidden by hand and the answer played again; it stays hidden, so the puzzle opens
        // only once.
        go.transform.Find("open").gameObject.SetActive(false);
        Play.Click(go, "btn/1", "btn/2", "btn/2", "btn/3");
        Assert.False(Scenes.Opened(go));
    }

    [Fact]
    public void g1_AllLightsOpen() {
        GameObject go = Play.Scene("g1_", "btn3", "btn4", "btn2");
        Assert.False(Scenes.Opened(go));
        string output = Play.Output(() => Play.Click(go, "btn1"));
        Assert.True(Scenes.Opened(go));
        Assert.Contains(Sound, output);
    }

    [Fact]
    public void g1_btnClickGame_CountersAt424Open() {
        GameObject go = Play.Scene("g1_btnClickGame", "btn1", "btn2", "btn1", "btn2");
        Assert.False(Scenes.Opened(go));
        string output = Play.Output(() => Play.Click(go, "btn3"));
        Assert.True(Scenes.Opened(go));
        Assert.Contains(Sound, output);
        Assert.True(Play.Active(go, "root2/1"));
        Assert.False(Play.Active(go, "root2/2"));
    }
}
