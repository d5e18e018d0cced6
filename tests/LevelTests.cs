/*
 * Plays the solution for each level, 1 to 30, on fresh data seeded with that level's progress. A
 * solution is split on "; " into commands for Game.Play: click, drag a slot or object onto a
 * target, swipe with a name and two offsets, slide to a value, and wait a number of seconds so
 * timed effects end before the pass is checked. After the puzzle, the test taps the door and waits
 * one second for the completion screen.
 */
using Xunit;

// Every level solved through its own code from the main frame: the door opens and its tap leads
// to the next level (after 30, the alert back to the main frame).
public class LevelTests
{
    /// <summary>
    /// Several levels end by typing a code on the door keypad after seeing a close-up, and others
    /// by dragging the found key from Item0 onto the door. In level 8 the order of the swipes
    /// matters, because each one moves a tile relative to the current blank.
    /// </summary>
    [Theory]
    [InlineData(1, "click dayiBtn; click key; click backPanelBtn; drag Item0 door")]
    [InlineData(2, "click xiangkuangBtn; click backPanelBtn; click door; click Two; click Seven; click One; click Three; click Enter; wait 0.5")]
    [InlineData(3, "click hammer; click door; drag Item0 gaizi; click door; click grid/1; click grid/5; click grid/6; click grid/7; click grid/8; click grid/9; click grid/11; wait 0.5")]
    [InlineData(4, "click door; click grid/3; click grid/1; click grid/1; click grid/1; click grid/1; click grid/6; click grid/1; click grid/3; click grid/1; click grid/7; click grid/1; wait 0.5")]
    [InlineData(5, "click beiZiBtn; click backPanelBtn; click door; click One; click Zero; click Five; click Three; click Enter; wait 0.5")]
    [InlineData(6, "click getKeyImage1; click openPanelBtn; click 2; click 1; click 1; click 2; click 2; click 2; click 1; click 2; click key; drag Item0 door")]
    [InlineData(7, "click openPanelBtn; click backPanelBtn; click door; click Three; click Seven; click Nine; click Three; click Enter; wait 0.5")]
    [InlineData(8, "click door; swipe 0 0 -50; swipe 1 -50 0; swipe 4 0 50; swipe 3 50 0; swipe 6 0 50; swipe 7 -50 0; swipe 4 0 -50; swipe 5 -50 0; swipe 2 0 -50; swipe 1 50 0; swipe 0 50 0; swipe 3 0 50; swipe 6 0 50; swipe 7 -50 0; swipe 4 0 -50; swipe 3 50 0; swipe 6 0 50; swipe 7 -50 0; swipe 8 -50 0; swipe 5 0 -50; swipe 4 50 0; wait 1")]
    [InlineData(9, "click OpenPanelBtn; click backPanelBtn; click door; click Five; click Four; click Eight; click Seven; click Enter; wait 0.5")]
    [InlineData(10, "click door; click grid/0; click grid/0; click grid/0; click grid/0; click grid/0; click grid/0; click grid/0; click grid/1; click grid/1; click grid/1; click grid/1; click grid/2; click grid/3; click grid/3; wait 0.5")]
    [InlineData(11, "click openMuBanBtn; click zhiTiaoBtn; click muBanBtn; click zhiTiaoBtn; click Item0; wait 0.5; click ShowNode; click backPanelBtn; click door; click Nine; click Five; click Four; click Two; click Enter; wait 0.5")]
    [InlineData(12, "click baoXianBtn; slide 3 1; slide 2 1; slide 5 1; slide 0 1; slide 4 1; slide 1 1; wait 1; click key; drag Item0 door")]
    [InlineData(13, "click door; click leftBtn; click rightBtn; click rightBtn; wait 1.2")]
    [InlineData(14, "click anim; click anim; click shunTog; click num1Btn; click shunTog; click niTog; click num2Btn; click niTog; click shunTog; click num1Btn; click shunTog; click niTog; click num2Btn; click num2Btn; click niTog; click shunTog; click num1Btn; wait 1.6")]
    [InlineData(15, "click door; click 2; click 6; click 4; click 5; click 1; click 3")]
    [InlineData(16, "click qiangBtn; click backPanelBtn; click door; click Three; click Five; click Two; click Seven; click Enter; wait 0.5")]
    [InlineData(17, "click getDoorImage2; click 3; click 6; click 1; click 4; click 5; click dingDangMaoBtn; click doorBtn; drag Item0 doorFrame; click doorFrame")]
    [InlineData(18, "click tuBtn; click tu1; click tu4; click tu4; click tu3; click tu4; click tu2; wait 1.5; click key; click backPanelBtn; drag Item0 door")]
    [InlineData(19, "click lockBtn; click dial0; click dial0; click dial0; click dial1; click dial1; click dial2; click dial2; click dial2; click dial2; wait 1")]
    [InlineData(20, "click note; click Item0; wait 0.5; click ShowNode; click door; click Six; click Four; click Three; click Five; click Enter; wait 0.5")]
    [InlineData(21, "click boxBtn; click boxLock; click dial0; click dial0; click dial1; click dial1; click dial1; wait 1; click key; drag Item0 doorGroup")]
    [InlineData(22, "click lockBtn; click dial0; click dial0; click dial0; click dial1; click dial1; click dial1; click dial2; click dial2; wait 1")]
    [InlineData(23, "click openBtn; click w23-m3-an1; wait 0.5; click w23-m3-an4; wait 0.5; click w23-m3-an2; wait 0.5; click w23-m3-an3; wait 0.5; click touming; wait 1.5")]
    [InlineData(24, "click openBtn; click k1/TogTrue; click k3/TogTrue; click k6/TogTrue; wait 1.5; click backPanelBtn; click door; click Four; click Eight; click Three; click Five; click Enter; wait 0.5")]
    [InlineData(25, "click lockBtn; click dial0; click dial0; click dial0; click dial1; click dial1; click dial1; click dial2; click dial2; click dial3; click dial3; wait 1")]
    [InlineData(26, "click openBtn; click backPanelBtn; click door; click Four; click Nine; click Three; click Six; click Enter; wait 0.5")]
    [InlineData(27, "click openBtn; click openWalletImage2; click card; click backPanelBtn; click door; drag Item0 setGoods; click Three; click Nine; click Two; click Five; click Seven; click Eight; click Enter; wait 0.5")]
    [InlineData(28, "click door; click 2; click 3; click 2; click 1; click 3; wait 0.5")]
    [InlineData(29, "click openBtn; click getKeyImage2; click Three; click Five; click Six; click Enter; click key; click backPanelBtn; drag Item0 door")]
    [InlineData(30, "click openBtn1; drag 1 bottom; drag 2 bottom; drag 1 bottom; drag 1 bottom; drag 2 bottom; drag 2 bottom; drag 1 bottom; click backPanelBtn; click openBtn2; click key; drag Item0 door")]
    public void EachLevelIsSolvedAndLeadsOn(int level, string solution)
    {
        Game.Start(level);
        Game.Open(level);
        // The name check confirms that Open reached the intended frame before the solution runs.
        Assert.Equal("LevelFrame_" + level, Game.Level.name);
        // The result of Play is not checked; isPass after it is the test.
        Game.Play(solution.Split("; "));
        Assert.True(Game.Level.isPass);
        // The door is tapped by doorGroup's name rather than a fixed name, and the one-second wait
        // lets the completion screen show its buttons.
        Game.Play("click " + Game.Level.doorGroup.name, "wait 1");
        // Level 30 has no next level, so its door shows the alert, and ConfirmBtn returns to
        // MainFrame.
        if (level < 30)
        {
            Game.Play("click nextBtn");
            Assert.Equal("LevelFrame_" + (level + 1), Game.Level.name);
        }
        else
        {
            Game.Play("click ConfirmBtn");
            Assert.NotNull(Game.Active("MainFrame"));
        }
    }
}
