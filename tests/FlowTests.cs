/*
 * Plays the game's start and the screens around the levels through Game, and checks what shows,
 * what is printed and what is saved. Each test begins with Game.Start, which gives it a fresh data
 * folder, so progress, hint flags and sound settings carry over only where a test calls
 * Game.Restart itself. Levels are reached with Game.Open, which taps startBtn and then the level
 * button twice, because the first tap only selects it. Ad state is read from GoogleMobileAdsMgr
 * and from static Advertisement fields, which some tests set before acting.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The start and what the player does around the levels, played as the player would.
public class FlowTests
{
    [Fact]
    public void StartOpensTheMainFrameWithMusicDataAndAds()
    {
        // isInitialized is cleared first so the later assertion shows that Start itself
        // initializes the ad service, rather than finding it already set by an earlier test in the
        // same process.
        Advertisement.isInitialized = false;
        Game.Start();
        Assert.NotNull(Game.Active("MainFrame"));
        Assert.Equal("en", MainController.Instance.tuLanguage);
        // The 15 entries in level_3 and the 30 level hints are both loaded during Start; 30 is
        // also the number of levels LevelTests plays.
        Assert.Equal(15, Singleton<KeyData>.Instance.level_3.Count);
        Assert.Equal(30, MainController.Instance.levelHints.Count);
        Player.Look();
        Assert.Contains("sound bg volume 1", Game.Printed());
        Assert.True(Advertisement.isInitialized);
        var ads = GoogleMobileAdsMgr.Instance;
        // Both ad views are loaded at start but stay hidden until a level is completed.
        Assert.True(ads.BoxView.loaded && !ads.BoxView.isShown);
        Assert.True(ads.BannerView.loaded && !ads.BannerView.isShown);
        // Opening MainFrame again while it is already open must still leave it active after a
        // short wait.
        FrameManager.Instance.OpenFrame<MainFrame>();
        Game.Play("wait 0.1");
        Assert.NotNull(Game.Active("MainFrame"));
    }

    [Theory]
    [InlineData(SystemLanguage.Japanese, "jp")]
    [InlineData(SystemLanguage.ChineseTraditional, "ch")]
    public void TheImageSetFollowsTheDeviceLanguage(SystemLanguage language, string code)
    {
        Game.Start();
        // Restart keeps the data folder but passes a new device language, and the image set code
        // follows it.
        Game.Restart(language);
        Assert.Equal(code, MainController.Instance.tuLanguage);
        // No hint texts in this language: the hint node shows the English ones.
        Game.Open(1);
        // With the ad result left at Finished, tapping guanKanImage unlocks the hint for level 1
        // at once.
        Game.Play("click tiShiBtn", "click guanKanImage");
        Assert.Equal("Pick up the key and drop it on the door.", Game.Get<Text>("hint0/text").text);
    }

    [Fact]
    public void LevelSelectOpensOnlyReachedLevelsOnTheSecondTap()
    {
        Game.Start();
        Game.Play("click startBtn");
        // The grid holds one button per level, 30 in all, and backMainBtn closes the whole panel.
        Assert.Equal(30, Game.Active("levelPanel/grid").transform.childCount);
        Game.Play("click backMainBtn");
        Assert.Null(Game.Active("levelPanel"));
        // On fresh data only level 1 is reached, so two taps on 2 neither select nor open it: it
        // stays grey at 128/255 per channel and no level frame exists.
        Game.Play("click startBtn", "click 2", "click 2");
        Assert.Equal(new Color(128 / 255f, 128 / 255f, 128 / 255f), Game.Get<Image>("2").color);
        Assert.Null(Game.Level);
        Game.Play("click 1");
        // The first tap on a reached level only swaps in the selected sprite and recolours its
        // number; the second opens the level and plays the jiguan sound.
        Assert.Equal("guanka_xuanzhong", Game.Get<Image>("1").sprite.name);
        Assert.NotEqual(Color.white, Game.Get<Text>("1/index").color);
        Game.Play("click 1");
        Assert.Equal("LevelFrame_1", Game.Level.name);
        Assert.True(Game.Get<AudioSource>("jiguan").isPlaying);
    }

    [Fact]
    public void MuteIsKeptAfterARestart()
    {
        Game.Start();
        // audioBtn is a toggle, and turning it on mutes the music. After Restart the toggle is on
        // again and music is still muted, so the setting was saved in the data folder.
        Game.Play("click audioBtn");
        Assert.True(AudioManager.Instance.MusicMute);
        Game.Restart();
        Assert.True(Game.Get<Toggle>("audioBtn").isOn);
        Assert.True(AudioManager.Instance.MusicMute);
    }

    [Fact]
    public void TheRateLinkOpensTheStorePageFromEachPlace()
    {
        Game.Start();
        // The rate link is tapped in three places: dianZanBtn on the main frame, dianzanBtn in the
        // level menu, and favoAppBtn under the hint node. MenuNode is tapped to close the menu
        // before tiShiBtn. The number of split pieces minus one counts each printed store URL
        // once.
        Game.Play("click dianZanBtn");
        Game.Open(1);
        Game.Play("click menuBtn", "click dianzanBtn", "click MenuNode", "click tiShiBtn", "click favoAppBtn");
        Assert.Equal(3, Game.Printed().Split("OpenURL https://play.google.com/store/apps/details?id=").Length - 1);
    }

    [Fact]
    public void TheMenuFrameShowsTheLevelAndItsHintFlag()
    {
        // Start(2) seeds progress 2 so level 2 can be opened. Its saved hint flag starts off,
        // shown as wutishi, and SetSelectLevel switches the button to youtishi without reopening
        // the frame.
        Game.Start(2);
        Game.Open(2);
        Assert.Equal("2", Game.Get<Text>("levelNum").text);
        Assert.Equal("wutishi", Game.Get<Image>("tiShiBtn").sprite.name);
        Singleton<DataManage>.Instance.SetSelectLevel(new SelectLevel { id = 2, hint = true });
        Assert.Equal("youtishi", Game.Get<Image>("tiShiBtn").sprite.name);
    }

    [Fact]
    public void InventoryTakesItemsDropsThemOnTargetsAndShowsCloseUps()
    {
        Game.Start();
        Game.Open(1);
        // Taking key from dayiPanel puts it into the first slot, Item0, and removes it from the
        // scene.
        Game.Play("click dayiBtn", "click key", "click backPanelBtn");
        Assert.Null(Game.Active("key"));
        var slot = Game.Get<SlotGoodsItem>("Item0");
        Assert.Equal("key", slot.goods.sprite.name);
        var home = slot.goods.transform.position;
        // A drop on something that takes no item snaps the icon back to its slot position and
        // leaves the level unsolved. A drop on door uses up the item and passes the level.
        Game.Play("drag Item0 dayiBtn");
        Assert.Equal(home, slot.goods.transform.position);
        Assert.False(Game.Level.isPass);
        Game.Play("drag Item0 door");
        Assert.False(slot.isGoods);
        Assert.True(Game.Level.isPass);

        // A full inventory leaves the item where it is; an item with no drop action opens its close-up.
        var items = Enumerable.Range(0, 5).Select(i => new GameObject("key")).ToList();
        // Items 0 to 3 are taken and deactivated, while item 4 finds no free slot and stays
        // active.
        items.ForEach(item => MenuFrame.Instance.SetItemGoods(item));
        Assert.True(items[4].activeSelf && !items[3].activeSelf);
        // Tapping a slot whose item has no drop here opens ShowNode with the item's close-up
        // sprite, key_t for key.
        Game.Play("click Item0");
        Assert.Equal("key_t", Game.Get<ShowNode>("ShowNode").icon.sprite.name);
    }

    [Fact]
    public void TheBackButtonClosesTheCloseUp()
    {
        Game.Start();
        Game.Open(1);
        Game.Play("click dayiBtn");
        Assert.NotNull(Game.Active("dayiPanel"));
        // backPanelBtn closes the open close-up and hides itself once no close-up is left.
        Game.Play("click backPanelBtn");
        Assert.Null(Game.Active("dayiPanel"));
        Assert.Null(Game.Active("backPanelBtn"));

        // A close-up opened from another goes back to it first.
        Game.Start(29);
        Game.Open(29);
        // In level 29, getKeyImage2 inside boxPanel opens keyPanel. The first back closes only
        // keyPanel and the second closes boxPanel.
        Game.Play("click openBtn", "click getKeyImage2", "click backPanelBtn");
        Assert.NotNull(Game.Active("boxPanel"));
        Assert.Null(Game.Active("keyPanel"));
        Game.Play("click backPanelBtn");
        Assert.Null(Game.Active("boxPanel"));
    }

    [Fact]
    public void TheDoorDoesNothingUntilTheLevelIsPassed()
    {
        Game.Start();
        Game.Open(1);
        // A tap on the door of an unpassed level opens no OverNode.
        Game.Play("click door");
        Assert.Null(Game.Active("OverNode"));
    }

    [Fact]
    public void PastTheLastLevelTheDoorOffersTheMainFrame()
    {
        Game.Start(30);
        Game.Open(30);
        // IsPass(true) marks the level passed directly, skipping its puzzle.
        Game.Level.IsPass(true);
        // Level 30 has no next level, so the passed door shows AlertTip instead of OverNode.
        // ConfirmBtn then closes the alert and returns to MainFrame.
        Game.Play("click door");
        Assert.Null(Game.Active("OverNode"));
        Assert.Equal("已完成最大关卡，是否返回主界面", Game.Get<Text>("AlertTip/Text").text);
        Game.Play("click ConfirmBtn");
        Assert.Null(Game.Active("AlertTip"));
        Assert.NotNull(Game.Active("MainFrame"));
    }

    [Fact]
    public void TheLevelCompleteNodeResetsGoesHomeAndGoesOn()
    {
        Game.Start();
        Game.Open(1);
        Game.Level.IsPass(true);
        // Passing shows the box ad and hides the banner. nextBtn is hidden at first, so each
        // button tap below comes after a one-second wait.
        Game.Play("click door");
        var ads = GoogleMobileAdsMgr.Instance;
        Assert.True(ads.BoxView.isShown && !ads.BannerView.isShown);
        Assert.Null(Game.Active("nextBtn"));
        // resetBtn closes OverNode, clears the pass and hides the box ad, leaving the same level
        // to play again.
        Game.Play("wait 1", "click resetBtn");
        Assert.Null(Game.Active("OverNode"));
        Assert.False(Game.Level.isPass || ads.BoxView.isShown);

        Game.Level.IsPass(true);
        Game.Play("click door", "wait 1", "click homeBtn");
        Assert.NotNull(Game.Active("MainFrame"));

        Game.Open(1);
        Game.Level.IsPass(true);
        // Earlier output is read and dropped here, so the interstitial line checked below can only
        // come from nextBtn.
        Game.Printed();
        Game.Play("click door", "wait 1", "click nextBtn");
        Assert.Equal("LevelFrame_2", Game.Level.name);
        // nextBtn raises saved progress to 2, stored as a string in set.json, and shows an
        // interstitial. After a restart, button 2 is drawn white like a reached level.
        Assert.Contains("{\"level\":\"2\"}", Game.Saved("set.json"));
        Assert.Contains("[ad] YOUR_INTERSTITIAL_AD_UNIT_ID shown", Game.Printed());
        Assert.False(ads.BoxView.isShown);
        Game.Restart();
        Game.Play("click startBtn", "click 2");
        Assert.Equal(Color.white, Game.Get<Image>("2").color);
    }

    [Fact]
    public void TheMenuNodeResetsGoesHomeOpensHintsAndKeepsTheVolume()
    {
        Game.Start();
        Game.Open(1);
        // The menu slider set to 0.4 becomes the music volume, which is still 0.4 after the
        // restart at the end.
        Game.Play("click menuBtn", "slide slider 0.4");
        Assert.Equal(0.4f, AudioManager.Instance.MusicValue);
        // Tapping MenuNode closes it. resetBtn then closes both the menu and the open dayiPanel.
        Game.Play("click MenuNode", "click dayiBtn", "click menuBtn", "click resetBtn");
        Assert.Null(Game.Active("MenuNode"));
        Assert.Null(Game.Active("dayiPanel"));
        // The menu's tishiBtn opens TiShiNode while the hint is locked, and HintNode once the
        // saved flag is true.
        Game.Play("click menuBtn", "click tishiBtn");
        Assert.NotNull(Game.Active("TiShiNode"));
        Singleton<DataManage>.Instance.SetSelectLevel(new SelectLevel { id = 1, hint = true });
        Game.Play("click TiShiNode", "click menuBtn", "click tishiBtn");
        Assert.NotNull(Game.Active("HintNode"));
        Game.Play("click menuBtn", "click homeBtn");
        Assert.NotNull(Game.Active("MainFrame"));
        Game.Restart();
        Assert.Equal(0.4f, AudioManager.Instance.MusicValue);
    }

    [Fact]
    public void AFinishedAdUnlocksAndSavesTheHint()
    {
        Game.Start();
        Game.Open(1);
        // With the default Finished result, the ad unlocks the hint: TiShiNode closes and hint0
        // gets level 1's text and image 1. The flag is saved in level.json, so the next tiShiBtn
        // tap goes straight to HintNode.
        Game.Play("click tiShiBtn");
        Assert.NotNull(Game.Active("TiShiNode"));
        Game.Play("click guanKanImage");
        Assert.Null(Game.Active("TiShiNode"));
        Assert.Equal("Pick up the key and drop it on the door.", Game.Get<Text>("hint0/text").text);
        Assert.Equal("1", Game.Get<Image>("hint0/image").sprite.name);
        // The pattern accepts any unLock value, since only the hint flag is checked.
        Assert.Matches("\"id\":1,\"unLock\":\\w+,\"hint\":true", Game.Saved("level.json"));
        Game.Play("click HintNode", "click tiShiBtn");
        Assert.NotNull(Game.Active("HintNode"));
    }

    [Theory]
    [InlineData(ShowResult.Skipped, true, "视频没有观看结束")]
    [InlineData(ShowResult.Finished, false, "初始化失败")]
    public void AnAdThatIsNotWatchedShowsAnAlert(ShowResult result, bool initialized, string alert)
    {
        Game.Start();
        Game.Open(1);
        // Each case ends in an alert and leaves the hint locked: Skipped with the service
        // initialized, or Finished with it not initialized.
        Advertisement.standInResult = result;
        Advertisement.isInitialized = initialized;
        try
        {
            Game.Play("click tiShiBtn", "click guanKanImage");
        }
        finally
        {
            // The result is put back in finally because it is static and would otherwise carry
            // into later tests, even if Play throws.
            Advertisement.standInResult = ShowResult.Finished;
        }
        Assert.Equal(alert, Game.Get<Text>("AlertTip/Text").text);
        Assert.False(Singleton<DataManage>.Instance.GetSelectLevel()[0].hint);
    }
}
