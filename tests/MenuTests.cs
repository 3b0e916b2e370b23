using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StandardStartKeepsProgressAndDefaultStartWipesIt()
    {
        // Keys not passed still read their defaults: location 2 locked (1) and life level 1. The
        // saved file must hold the passed value.
        Play.Start("Pumps", 420, "Rate", 1);
        Assert.Equal(420, PlayerPrefs.GetInt("Pumps"));
        Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
        Assert.Equal(1, PlayerPrefs.GetInt("Location2Lock"));
        Assert.Equal(1, PlayerPrefs.GetInt("LifeLevel"));
        Assert.Contains("Pumps=420", File.ReadAllText(PlayerPrefs.FileName));

        // This level exists only for this test; one frame lets its GameManager reset the progress:
        // Pumps to 0, Rate to 2, and GameMenu removed.
        Engine.levels["DefaultStart"] = () =>
            new GameObject("GameManager").AddComponent<GameManager>().loadType = GameManager.LoadConfiguration.DefaultLoadMode;
        Application.LoadLevel("DefaultStart");
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("Pumps"));
        Assert.Equal(2, PlayerPrefs.GetInt("Rate"));
        Assert.False(PlayerPrefs.HasKey("GameMenu"));
    }

    [Fact]
    public void ButtonsAndTheBackKeySwitchPanels()
    {
        Play.Start();
        Play.Do("click Options");
        Assert.True(Play.Shown("Music"));
        Assert.False(Play.Shown("Play"));
        Play.Do("key Escape");
        Assert.True(Play.Shown("Play"));
        Assert.False(Play.Shown("Music"));
    }

    [Fact]
    public void MenuShowsSavedRecordsWalletAndUpgradesWhenItOpens()
    {
        // The expected texts give life as ten per level (level 3 shows 30, then 40), strong as
        // three per level (6, then 9) and bonus life as two per level (2, then 4).
        Play.Start("LifeLevel", 3, "BonusStrong", 2, "Pumps", 420, "L1Distance", 57);
        Play.Do("click Play");
        Assert.Equal("57 m", Play.Text("l1Distance"));
        Assert.Equal("420", Play.Text("Pumps"));
        Play.Do("click Back", "click Upgrades");
        Assert.Equal("420", Play.Text("UpgradePumps"));
        Assert.Equal(new[] { "3", "30", "40", "200" },
            new[] { Play.Text("UpLifeLevel"), Play.Text("UpLifeCurrent"), Play.Text("UpLifeNext"), Play.Text("UpLifePrice") });
        Assert.Equal(new[] { "2", "6", "9", "300" },
            new[] { Play.Text("UpBonStrongLevel"), Play.Text("UpBonStrongCurrent"), Play.Text("UpBonStrongNext"), Play.Text("UpBonStrongPrice") });
        Assert.Equal(new[] { "1", "2", "4", "100" },
            new[] { Play.Text("UpBonLifeLevel"), Play.Text("UpBonLifeCurrent"), Play.Text("UpBonLifeNext"), Play.Text("UpBonLifePrice") });
    }

    [Fact]
    public void AnUpgradeIsPaidWithPumpsAndShown()
    {
        // Level 1 life costs 100, so 1000 leaves 900.
        Play.Start("Pumps", 1000);
        Play.Do("click Upgrades", "click btnLife");
        Assert.Equal(2, PlayerPrefs.GetInt("LifeLevel"));
        Assert.Equal(900, PlayerPrefs.GetInt("Pumps"));
        Assert.Equal("900", Play.Text("UpgradePumps"));
        Assert.Equal("2", Play.Text("UpLifeLevel"));
    }

    /// <summary>
    /// Life and bonus life cost 100 + 50 × (level − 1); strong costs 100 × (level + 1), so level 2
    /// costs 300.
    /// </summary>
    [Theory]
    [InlineData("btnLife", "LifeLevel", 1, 100)]
    [InlineData("btnLife", "LifeLevel", 2, 150)]
    [InlineData("btnLife", "LifeLevel", 3, 200)]
    [InlineData("btnLife", "LifeLevel", 4, 250)]
    [InlineData("btnBonusLife", "BonusLife", 1, 100)]
    [InlineData("btnBonusLife", "BonusLife", 2, 150)]
    [InlineData("btnBonusLife", "BonusLife", 3, 200)]
    [InlineData("btnBonusLife", "BonusLife", 4, 250)]
    [InlineData("btnBonusStrong", "BonusStrong", 1, 200)]
    [InlineData("btnBonusStrong", "BonusStrong", 2, 300)]
    [InlineData("btnBonusStrong", "BonusStrong", 3, 400)]
    [InlineData("btnBonusStrong", "BonusStrong", 4, 500)]
    public void EachLevelHasItsPriceAndTooFewPumpsBuyNothing(string button, string key, int level, int price)
    {
        // One pump short buys nothing, and the exact price empties the wallet to 0.
        Play.Start(key, level, "Pumps", price - 1);
        Play.Do("click Upgrades", "click " + button);
        Assert.Equal(level, PlayerPrefs.GetInt(key));
        Assert.Equal(price - 1, PlayerPrefs.GetInt("Pumps"));
        PlayerPrefs.SetInt("Pumps", price);
        Play.Do("click " + button);
        Assert.Equal(level + 1, PlayerPrefs.GetInt(key));
        Assert.Equal(0, PlayerPrefs.GetInt("Pumps"));
    }

    [Theory]
    [InlineData("btnLife", "LifeLevel")]
    [InlineData("btnBonusLife", "BonusLife")]
    [InlineData("btnBonusStrong", "BonusStrong")]
    public void LevelFiveIsTheCap(string button, string key)
    {
        // At level 5 the button neither raises the level nor takes pumps, and the price reads 0.
        Play.Start(key, 5, "Pumps", 5000);
        Play.Do("click Upgrades", "click " + button);
        Assert.Equal(5, PlayerPrefs.GetInt(key));
        Assert.Equal(5000, PlayerPrefs.GetInt("Pumps"));
        Assert.Equal("0", Play.Text(key == "LifeLevel" ? "UpLifePrice" : key == "BonusLife" ? "UpBonLifePrice" : "UpBonStrongPrice"));
    }

    [Fact]
    public void LocationsUnlockWhenBoughtAndStartWhenOpen()
    {
        // Location 2 costs 500, so 600 leaves 100. Clicking a locked, unaffordable location leaves
        // the list as it is.
        Play.Start("Pumps", 600);
        Play.Do("click Play");
        Assert.True(Play.Shown("Lock2"));
        Play.Do("click StartWay3");
        Assert.True(Play.Shown("StartWay3"));
        Play.Do("click StartWay2");
        Assert.True(Play.Shown("UnlockWay2"));
        Play.Do("click UnlockWay2");
        Assert.Equal(0, PlayerPrefs.GetInt("Location2Lock"));
        Assert.Equal(100, PlayerPrefs.GetInt("Pumps"));
        Assert.True(Play.Shown("Open2"));
        Assert.False(Play.Shown("Lock2"));
        Assert.Equal("100", Play.Text("Pumps"));
        // An open location goes through the loading level and stores its number in GameScene.
        Assert.Contains("Level SceneLoad", Play.Do("click StartWay2"));
        Assert.Equal(2, PlayerPrefs.GetInt("GameScene"));
    }

    [Fact]
    public void LockedLocationsNeedTheirPriceInTheWallet()
    {
        // Location 3 costs 1000: 999 shows no unlock button, and exactly 1000 leaves 0.
        Play.Start("Pumps", 999, "Location2Lock", 0);
        Play.Do("click Play");
        Assert.True(Play.Shown("Open2"));
        Assert.False(Play.Shown("Lock2"));
        Assert.True(Play.Shown("Lock3"));
        Play.Do("click StartWay3");
        Assert.False(Play.Shown("UnlockWay3"));
        PlayerPrefs.SetInt("Pumps", 1000);
        Play.Do("click StartWay3", "click UnlockWay3");
        Assert.Equal(0, PlayerPrefs.GetInt("Pumps"));
        Assert.True(Play.Shown("Open3"));
    }

    [Fact]
    public void TheLoadingLevelOpensTheChosenLocation()
    {
        Play.Start("Location3Lock", 0);
        // The 0.1 s wait lets the loading level open SceneWay3, which uses fog.
        string output = Play.Do("click Play", "click StartWay3", "wait 0.1");
        Assert.Contains("Level SceneLoad", output);
        Assert.Contains("Level SceneWay3", output);
        Assert.Equal(WayConstructor.EffectType.fog, Play.Get<WayConstructor>("WayConstructor").effType);
    }

    [Fact]
    public void SettingsStoreAndShowSoundAndControl()
    {
        Play.Start();
        Play.Do("click Options");
        Assert.True(Play.Get<UICheckbox>("Music").isChecked);
        Assert.True(Play.Shown("HintTouch"));
        // Sound unchecked stores 0, and kButtons stores Control 1. Saving first lets the reopened
        // menu read these back.
        Play.Do("click Sound", "select Control kButtons");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("Control"));
        Assert.True(Play.Shown("HintButtons"));
        Assert.False(Play.Shown("HintTouch"));
        PlayerPrefs.Save();

        Play.Open();
        Play.Do("click Options");
        Assert.False(Play.Get<UICheckbox>("Sound").isChecked);
        Assert.True(Play.Get<UICheckbox>("Music").isChecked);
        Assert.Equal("kButtons", Play.Get<UIPopupList>("Control").selection);
        Assert.True(Play.Shown("HintButtons"));
    }

    [Fact]
    public void MusicPlaysTracksInTurnAndStopsWhenSwitchedOff()
    {
        Play.Start();
        AudioSource music = Play.Get<AudioSource>("MusicManager");
        string last = null;
        int tracks = 0;
        // 3000 steps of 0.02 s make one minute. A track counts when the source goes from stopped
        // to playing, and each track must differ from the one before it.
        for (int i = 0; i < 3000; i++)
        {
            bool was = music.isPlaying;
            Play.Do("wait 0.02");
            if (was || !music.isPlaying) continue;
            Assert.NotEqual(last, music.clip.name);
            last = music.clip.name;
            tracks++;
        }
        Assert.InRange(tracks, 6, 13);
        Assert.True(Play.Until(() => music.isPlaying, 2f));
        Play.Do("click Options", "click Music");
        Assert.False(music.isPlaying);
        Assert.False(Play.Until(() => music.isPlaying, 2f));
    }

    [Fact]
    public void TheEffectPlaysOnceAfterARun()
    {
        // EffectMusic 1 plays the Effect clip first and resets the flag, and a regular track
        // follows within 4 s.
        Play.Start("EffectMusic", 1);
        AudioSource music = Play.Get<AudioSource>("MusicManager");
        Assert.Equal("Effect", music.clip.name);
        Assert.True(music.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("EffectMusic"));
        Assert.True(Play.Until(() => music.clip.name.StartsWith("Track"), 4f));
    }

    /// <summary>
    /// Rate is nonzero here, so RateExit asks first; leaving through Exit stores Rate 1.
    /// </summary>
    [Fact]
    public void RateExitAsksForARatingUntilRatedAndTheExitsQuit()
    {
        Play.Start();
        Play.Do("click RateExit");
        Assert.True(Play.Shown("LinkExit"));
        Assert.False(Engine.quit);
        Play.Do("click Exit");
        Assert.True(Engine.quit);
        Assert.Equal(1, PlayerPrefs.GetInt("Rate"));

        Play.Open();
        // Opening the store sets Rate to 0, and from then on RateExit quits without asking.
        string output = Play.Do("click RateExit", "click LinkExit");
        Assert.Contains("Open URL: market://search?q=com.example.game.way_of_ghosts.v1", output);
        Assert.Equal(0, PlayerPrefs.GetInt("Rate"));
        Assert.True(Engine.quit);

        Play.Open();
        Play.Do("click RateExit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheBackKeyExitsAndTheRateCounterStopsAtZero()
    {
        Play.Start("Rate", 1);
        Play.Do("key Escape");
        Assert.True(Play.Shown("LinkExit"));
        // At 0 the back key quits at once, and Rate does not go below 0.
        PlayerPrefs.SetInt("Rate", 0);
        Play.Do("key Escape");
        Assert.True(Engine.quit);
        Assert.Equal(0, PlayerPrefs.GetInt("Rate"));

        Play.Open();
        Play.Do("key Escape");
        Assert.True(Engine.quit);
        Assert.False(Play.Shown("LinkExit"));
    }

    [Fact]
    public void AnAdIsAskedForOnTwoStartsOfThree()
    {
        // Ad steps 2, 0, 1, adding one modulo three; only the start that lands on 0 asks for no
        // ad.
        Assert.Contains("Android: com.unity.wrapper.LeadBoltUnity.loadAd(", Play.Start());
        Assert.Equal(2, PlayerPrefs.GetInt("Ad"));
        Assert.DoesNotContain("loadAd", Play.Open());
        Assert.Equal(0, PlayerPrefs.GetInt("Ad"));
        Assert.Contains("loadAd", Play.Open());
        Assert.Equal(1, PlayerPrefs.GetInt("Ad"));
    }

    [Fact]
    public void ResultsKeepTheBestOfEachAndAddThePumpsToTheWallet()
    {
        // This run made 40 m and 30 pumps in location 2. The best distance stays at 100, the pump
        // record rises from 20 to 30, the wallet gets 500 + 30 = 530, and location 1's record is
        // left alone.
        Play.Start("GameMenu", 1, "GameScene", 2, "LocalDistance", 40, "LocalPump", 30, "L2Distance", 100, "L2Pumps", 20, "Pumps", 500);
        Assert.Equal(new[] { "40 m", "100 m", "30", "30", "530" },
            new[] { Play.Text("distance"), Play.Text("distanceNew"), Play.Text("pump"), Play.Text("pumpRecord"), Play.Text("allPumps") });
        Assert.Equal(100, PlayerPrefs.GetInt("L2Distance"));
        Assert.Equal(30, PlayerPrefs.GetInt("L2Pumps"));
        Assert.Equal(0, PlayerPrefs.GetInt("L1Pumps"));
        Assert.Equal(530, PlayerPrefs.GetInt("Pumps"));
        Play.Do("click Continue", "click Play");
        Assert.Equal("100 m", Play.Text("l2Distance"));
        Assert.Equal("530", Play.Text("Pumps"));

        // A second open shows the main menu and does not add the run's pumps again.
        Play.Open();
        Assert.True(Play.Shown("Play"));
        Assert.Equal(530, PlayerPrefs.GetInt("Pumps"));
    }

    [Fact]
    public void TheBackgroundReportsTheTiledType()
    {
        Play.Start();
        Assert.Equal(UISlicedSprite.Type.Tiled, Play.Get<UITiledSprite>("Background").type);
    }
}
