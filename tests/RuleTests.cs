/*
 * Checks the game's rules outside the level puzzles: the order lock built from bare GameObjects,
 * saved progress and the level table, sound settings, load failure, quitting, ad timing, object
 * pools and ArrayHelper. Most tests call Game.Start first so singletons and the data folder are
 * fresh. Make builds components where no game view is needed.
 */
using System.IO;
using GoogleMobileAds.Api;
using PoolManagerNs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules the game rests on, apart from the level puzzles.
public class RuleTests
{
    /// <summary>
    /// Creates a GameObject, parents it when asked, and returns its existing Transform when T is
    /// Transform, because AddComponent cannot add a second one. Any other T is added.
    /// </summary>
    static T Make<T>(string name, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        return typeof(T) == typeof(Transform) ? (T)(Component)go.transform : go.AddComponent<T>();
    }

    [Fact]
    public void TheOrderLockKeepsOnlyAPrefixOfItsCode()
    {
        Game.Start();
        var manage = Make<ShunXuManage>("lock");
        manage.grid = Make<Transform>("grid", manage.transform);
        foreach (var n in new[] { "1", "2", "3" }) Make<Transform>(n, manage.grid);
        int solved = 0;
        // With code 312, the taps 3 2 3 1 2 solve it once: the 2 breaks the prefix and the next 3
        // starts over. In the second run, 3 1 1 2 breaks at the second 1 and never completes.
        manage.Init("312", () => solved++);
        Game.Play("click 3", "click 2", "click 3", "click 1", "click 2");
        Assert.Equal(1, solved);
        Game.Play("click 3", "click 1", "click 1", "click 2");
        Assert.Equal(1, solved);
    }

    [Fact]
    public void ProgressStartsAt1AndOnlyRises()
    {
        Game.Start();
        var data = Singleton<DataManage>.Instance;
        Assert.Equal(1, data.GetCurLevel());
        // SetCurLevel ignores a value below the saved one, so 5 then 3 leaves 5.
        data.SetCurLevel(5);
        data.SetCurLevel(3);
        Assert.Equal(5, data.GetCurLevel());
    }

    [Fact]
    public void TheLevelTableIsCopiedOnFirstRunThenTheDeviceCopyWins()
    {
        Game.Start();
        string table = File.ReadAllText(Path.Combine(Application.dataPath, "Resources/Config/Level.json"));
        // The first read copies the table into the data folder unchanged. Later reads use that
        // copy, so the edited file's hint flag shows.
        Singleton<DataManage>.Instance.GetSelectLevel();
        Assert.Equal(table, Game.Saved("level.json"));
        File.WriteAllText(Path.Combine(Game.Data, "level.json"), "[{\"id\":1,\"unLock\":true,\"hint\":true}]");
        Assert.True(Singleton<DataManage>.Instance.GetSelectLevel()[0].hint);
    }

    [Fact]
    public void SoundSettingsAreSavedAndFollowedByNewSources()
    {
        Game.Start();
        AudioManager.Instance.MusicValue = 0.3f;
        AudioManager.Instance.MuteAllSound(true);
        // A new manager comes back muted, and both MusicValue and SoundValue read 0.3, though only
        // MusicValue was set.
        Object.DestroyImmediate(AudioManager.Instance.gameObject);
        Assert.True(AudioManager.Instance.MusicMute);
        Assert.Equal(0.3f, AudioManager.Instance.MusicValue);
        Assert.Equal(0.3f, AudioManager.Instance.SoundValue);
        // A temp sound takes the saved mute and volume and plays. Asking again for the same type
        // returns the same source.
        var temp = AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.kaimen);
        Assert.True(temp.mute && temp.volume == 0.3f && temp.isPlaying);
        Assert.Equal("kaimen", temp.clip.name);
        Assert.Same(temp, AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.kaimen));
    }

    [Fact]
    public void AViewThatFailsToLoadShowsATipThatATapCloses()
    {
        Game.Start();
        // When LevelFrame_99 fails to load, SimpleTip shows its text, and a tap closes it.
        FrameManager.Instance.OpenFrame("LevelFrame_99");
        Assert.Equal("加载界面失败", Game.Get<Text>("SimpleTip/Text").text);
        Game.Play("click SimpleTip");
        Assert.Null(Game.Active("SimpleTip"));
    }

    [Fact]
    public void EscapeQuits()
    {
        Game.Start();
        // The escape key makes Player.Do return false, and Play passes that on.
        Assert.False(Game.Play("key escape"));
    }

    [Fact]
    public void AFailedAdIsRequestedAgain30SecondsLater()
    {
        // Ad loads fail only during Start, and the flag is put back so the retry can succeed.
        AdRequest.standInFailLoads = true;
        try
        {
            Game.Start();
        }
        finally
        {
            AdRequest.standInFailLoads = false;
        }
        var failed = GoogleMobileAdsMgr.Instance.BoxView;
        Assert.False(failed.loaded);
        // At 29 seconds the same failed view is still held; at 30 a new one has loaded, still
        // hidden.
        Game.Play("wait 29");
        Assert.Same(failed, GoogleMobileAdsMgr.Instance.BoxView);
        Game.Play("wait 1");
        Assert.True(GoogleMobileAdsMgr.Instance.BoxView.loaded);
        Assert.False(GoogleMobileAdsMgr.Instance.BoxView.isShown);
    }

    [Fact]
    public void ANewInterstitialLoads60SecondsAfterOneCloses()
    {
        Game.Start();
        Game.Printed();
        // After OnClick, the checked line is not printed within 59 seconds but is printed by 61.
        GoogleMobileAdsMgr.Instance.OnClick();
        Game.Play("wait 59");
        Assert.DoesNotContain("插页加载中", Game.Printed());
        Game.Play("wait 2");
        Assert.Contains("插页加载中", Game.Printed());
    }

    [Fact]
    public void PoolsGiveIdleUnitsBackAndAreDestroyedByName()
    {
        Game.Start();
        // CreatePoolEntity returns the existing pool for a name. Catch gives a new unit while the
        // first is working, and the first again once Restore has deactivated it.
        var pool = PoolManager.CreatePoolEntity<PoolEntity>("bullets");
        Assert.Same(pool, PoolManager.CreatePoolEntity<PoolEntity>("bullets"));
        var unit = pool.Catch<PoolUnit>();
        Assert.Equal(PoolUnitStatuType.Work, unit.unitStatu);
        Assert.NotSame(unit, pool.Catch<PoolUnit>());
        unit.Restore();
        Assert.False(unit.gameObject.activeSelf);
        Assert.Same(unit, pool.Catch<PoolUnit>());
        // Clear destroys the pool, so Unity's null check on the old reference is true, and the
        // same name then makes a new pool.
        PoolManager.Clear();
        Assert.True(pool == null);
        Assert.NotSame(pool, PoolManager.CreatePoolEntity<PoolEntity>("bullets"));
        PoolManager.DestroyPool("bullets");
    }

    [Fact]
    public void ArrayHelperFindsOrdersAndSelects()
    {
        // On 5, 2, 8, 2, Find returns the first match and FindAll returns null when nothing
        // matches. The two Order methods sort the array in place.
        int[] a = { 5, 2, 8, 2 };
        Assert.Equal(8, ArrayHelper.Find(a, x => x > 6));
        Assert.Equal(new[] { 5, 8 }, ArrayHelper.FindAll(a, x => x > 4));
        Assert.Null(ArrayHelper.FindAll(a, x => x > 9));
        Assert.Equal(8, ArrayHelper.Max(a, x => x));
        Assert.Equal(2, ArrayHelper.Min(a, x => x));
        Assert.Equal(new[] { "5", "2", "8", "2" }, ArrayHelper.Select(a, x => x.ToString()));
        ArrayHelper.OrderByDescending(a, x => x);
        Assert.Equal(new[] { 8, 5, 2, 2 }, a);
        ArrayHelper.OrderBy(a, x => x);
        Assert.Equal(new[] { 2, 2, 5, 8 }, a);
    }
}
