/*
 * Checks single puzzle rules on levels 2, 8, 23, 18, 14, 12 and 30, each reached from fresh data
 * with its progress seeded. Tests play wrong or partial moves with Game.Play and then read the
 * level's components directly: keypad text, the sliding lock's blank through Blank, tile sprites,
 * clock icons, sliders and a bar's position. Some use menuBtn then resetBtn to restart a level
 * midway.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The rules of the level puzzles, on the levels' own views.
public class PuzzleTests
{
    [Fact]
    public void TheKeypadTypesTrimsClearsAndOpensTheDoorOnTheRightCode()
    {
        Game.Start(2);
        Game.Open(2);
        // Clear after One and Zero leaves 1, so it removes only the last digit.
        Game.Play("click door", "click One", "click Zero", "click Clear");
        var input = Game.Get<Text>("Input_Num");
        Assert.Equal("1", input.text);
        // Adding four digits after the kept 1 leaves 2345, so the entry holds four digits and
        // drops the oldest.
        Game.Play("click Two", "click Three", "click Four", "click Five");
        Assert.Equal("2345", input.text);
        // A wrong Enter empties the entry.
        Game.Play("click Enter");
        Assert.Equal("", input.text);
        // The right code passes the level only after a delay of between 0.3 and 0.4 seconds, and
        // then the keypad closes.
        Game.Play("click Two", "click Seven", "click One", "click Three", "click Enter", "wait 0.3");
        Assert.False(Game.Level.isPass);
        Game.Play("wait 0.1");
        Assert.True(Game.Level.isPass);
        Assert.Null(Game.Active("Input_Num"));
    }

    static string Blank()
    {
        // Returns the name of the one tile showing KeyData.kong. Single throws if there is none or
        // more than one.
        return Game.Level.GetComponentInChildren<HuaDongSuo>().dongSuoItems.Single(i => i.tuPian == KeyData.kong).name;
    }

    [Fact]
    public void TheSlidingLockMovesTheTileBesideTheBlankAndStopsAtEdges()
    {
        Game.Start(8);
        Game.Open(8);
        Game.Play("click door");
        Assert.Equal("3", Blank());
        // Neither swipe 3 50 0 nor the short diagonal swipe 3 10 10 moves the blank.
        Game.Play("swipe 3 50 0", "swipe 3 10 10");
        Assert.Equal("3", Blank());
        // swipe 3 0 -50 moves the blank to 0, and tile 3 takes the w8-m2-k1 picture. The same
        // swipe from 0 then moves nothing.
        Game.Play("swipe 3 0 -50");
        Assert.Equal("0", Blank());
        Assert.Equal("w8-m2-k1", Game.Get<HuaDongSuoItem>("3").tuPian);
        Game.Play("swipe 0 0 -50");
        Assert.Equal("0", Blank());
        Game.Play("swipe 1 -50 0", "swipe 2 -50 0", "swipe 5 0 50", "swipe 4 50 0", "wait 1");
        Assert.Equal("4", Blank());
        Assert.False(Game.Level.isPass);
    }

    [Fact]
    public void TheSwapLockIgnoresATapWhileATileMoves()
    {
        Game.Start(23);
        Game.Open(23);
        // The tap on an3 comes before the half-second wait, while the first tile still moves, and
        // is ignored. After a reset the full solution passes.
        Game.Play("click openBtn", "click w23-m3-an1", "click w23-m3-an3", "wait 0.5");
        Assert.NotNull(Game.Active("w23-m3-an1"));
        Game.Play("click menuBtn", "click resetBtn", "click openBtn", "click w23-m3-an1", "wait 0.5");
        Game.Play("click w23-m3-an4", "wait 0.5", "click w23-m3-an2", "wait 0.5", "click w23-m3-an3", "wait 0.5", "click touming", "wait 1.5");
        Assert.True(Game.Level.isPass);
    }

    [Fact]
    public void SwapTilesSelectSwapAndDeselect()
    {
        Game.Start(18);
        Game.Open(18);
        Game.Play("click tuBtn", "click tu1", "click tu4", "click tu4", "click tu3", "click tu4", "click tu2", "wait 1.5");
        Assert.NotNull(Game.Active("tuImage"));
        // After the solution tuImage is shown, and a reset hides it again.
        Game.Play("click menuBtn", "click resetBtn", "click tuBtn");
        Assert.Null(Game.Active("tuImage"));
        string first = Game.Get<Image>("tu1").sprite.name, second = Game.Get<Image>("tu2").sprite.name;
        // Tapping one tile twice toggles its select marker. Tapping a second tile swaps both
        // sprites and clears both markers.
        Game.Play("click tu1");
        Assert.NotNull(Game.Active("tu1/select"));
        Game.Play("click tu1");
        Assert.Null(Game.Active("tu1/select"));
        Game.Play("click tu1", "click tu2");
        Assert.Equal(second, Game.Get<Image>("tu1").sprite.name);
        Assert.Equal(first, Game.Get<Image>("tu2").sprite.name);
        Assert.Null(Game.Active("tu1/select"));
        Assert.Null(Game.Active("tu2/select"));
    }

    [Fact]
    public void ClockHandsWrapAndSixWrongOnesStartAgain()
    {
        Game.Start(14);
        Game.Open(14);
        var manage = ((LevelFrame_14)Game.Level).zhenManage;
        // Icons joins the child names under zhenManage.grid, so an empty string means nothing is
        // recorded.
        string Icons() => string.Concat(manage.grid.Cast<Transform>().Select(t => t.name));
        // num1Btn records nothing while neither direction toggle is on.
        Game.Play("click anim", "click anim", "click num1Btn");
        Assert.Equal("", Icons());
        // Three num2Btn taps record 3, 4, then 1, wrapping after 4. The niTog taps add 4 and 5.
        Game.Play("click shunTog", "click num2Btn", "click num2Btn", "click num2Btn");
        Assert.Equal("341", Icons());
        Game.Play("click shunTog", "click niTog", "click num2Btn", "click num1Btn");
        Assert.Equal("34145", Icons());
        // The sixth entry clears the record, and zhenManage/1 is active.
        Game.Play("click num1Btn");
        Assert.Equal("", Icons());
        Assert.NotNull(Game.Active("zhenManage/1"));
    }

    [Fact]
    public void AWrongSliderPutsThemAllBack()
    {
        Game.Start(12);
        Game.Open(12);
        // A slider set to 1 in its turn locks. Sliding 4 next turns its title red, and after half
        // a second every slider is back at 0 and usable.
        Game.Play("click baoXianBtn", "slide 3 1");
        Assert.False(Game.Get<Slider>("3/slider").interactable);
        Game.Play("slide 4 1");
        Assert.Equal("red", Game.Get<Image>("4/title").sprite.name);
        Game.Play("wait 0.5");
        foreach (Transform item in Game.Active("keyManager/grid").transform)
            Assert.True(item.GetComponentInChildren<Slider>().value == 0 && item.GetComponentInChildren<Slider>().interactable);
    }

    [Fact]
    public void ABarFollowsThePointerDownTheLock()
    {
        Game.Start(30);
        Game.Open(30);
        Game.Play("click openBtn1");
        var bar = Game.Get<UGUIEventListener>("grid/1");
        var pointer = new PointerEventData { position = Game.Active("bottom").transform.position };
        // Two drags toward bottom's position leave the bar at local y -300.
        bar.OnDrag(pointer);
        bar.OnDrag(pointer);
        Assert.Equal(-300, bar.transform.localPosition.y);
    }
}
