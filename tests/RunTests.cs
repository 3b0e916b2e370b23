/*
 * End-to-end checks of a run, each driven through the Play helper: it resets the saved settings,
 * clicks into location 1, feeds touches, swipes and waits as console commands, then reads
 * positions, labels, life, pooled objects and playing sounds. Most tests call Clear right after
 * the first touch so that random trees, enemies and bonuses cannot change the numbers, then place
 * objects with Spawn at fixed offsets from the player. Every test starts from its own Start, which
 * empties PlayerPrefs first, so settings never carry over between tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
    /// <summary>
    /// Compared exactly with the Hit label's colour, so each channel must match to the byte over
    /// 255.
    /// </summary>
    static readonly Color Green = new Color(57f / 255f, 196f / 255f, 62f / 255f);
    static readonly Color Red = new Color(173f / 255f, 66f / 255f, 17f / 255f);

    [Fact]
    public void ARunWaitsForTheFirstTouchWithHealthAndControlsFromTheSettings()
    {
        // LifeLevel 3 is expected to give 30 health, and Control 1 to show the button panel with
        // Control3 rather than Control2.
        Play.Enter("LifeLevel", 3, "Control", 1);
        Assert.Equal("30", Play.Text("HP"));
        Assert.True(Play.Shown("ControlPanel"));
        Assert.True(Play.Shown("Control3"));
        Assert.False(Play.Shown("Control2"));
        // Before the first touch the player must not move: z stays the same across half a second.
        float z = Play.At.z;
        Play.Do("wait 0.5");
        Assert.Equal(z, Play.At.z);
        Play.Do("touch 0.02 400 240", "wait 0.5");
        Assert.True(Play.At.z > z + 5f);
        Assert.False(Play.Shown("Tutorial"));
        Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));

        // With no arguments Start clears every saved key, so this shows the default controls:
        // Control2, with no panel.
        Play.Enter();
        Assert.True(Play.Shown("Control2"));
        Assert.False(Play.Shown("Control1"));
        Assert.False(Play.Shown("ControlPanel"));

        // With Tutorial saved as 0 the run starts without waiting for a touch, so the player has
        // already moved past z 0.5.
        Play.Enter("Tutorial", 0);
        Assert.False(Play.Shown("Tutorial"));
        Assert.True(Play.At.z > 0.5f);
    }

    [Fact]
    public void ThePlayerRunsJumpsAndTheRunEndsOnAFall()
    {
        Play.Run("LifeLevel", 5);
        Play.Clear();
        Vector3 start = Play.At;
        Play.Do("wait 0.5");
        // After half a second the player is expected 5.5 further on, that is 11 units per second,
        // at a ground height of 1.5.
        Assert.Equal(start.z + 5.5f, Play.At.z, 1);
        Assert.Equal(1.5f, Play.At.y, 2);
        Play.Do("swipe 0.04 0 10", "wait 0.3");
        Assert.InRange(Play.At.y, 4f, 5.4f);
        // The main camera is expected to sit exactly 3 above and 7 behind the player.
        Assert.Equal(Play.At + new Vector3(0f, 3f, -7f), GameObject.Find("MainCamera").transform.position);
        // Until waits in 0.02 second steps for up to one second's worth of frames until the player
        // is back on the ground.
        Assert.True(Play.Until(() => Play.At.y == 1.5f, 1f));

        Play.Drop();
        // Drop removes every platform, so this move of 100 ahead only tests where the water
        // follows: 30 ahead of the player.
        Play.Player.transform.position += new Vector3(0f, 0f, 100f);
        Play.Do("wait 0.02");
        Assert.Equal(Play.At.z + 30f, GameObject.Find("Water").transform.position.z, 1);
        // Do returns the captured console output, so this checks that the menu scene is loaded
        // within 1.5 seconds of the fall.
        Assert.Contains("Level SceneMainMenu", Play.Do("wait 1.5"));
        Assert.Contains("Effect", Play.Sounds());
        Assert.True(Play.Shown("distance"));
    }

    [Fact]
    public void AJumpPlatformGivesTheHighJump()
    {
        Play.Run("LifeLevel", 5);
        Play.Clear();
        // The jump platform is placed at ground level, 1.5 below the player and 2 ahead, so the
        // player runs onto it.
        Play.Spawn("JumpPlato", 0f, -1.5f, 2f);
        float top = 0f;
        // 100 steps of 0.02 seconds cover two seconds and keep the highest y, which must reach 8.5
        // to 9 against 4 to 5.4 for a plain jump.
        for (int i = 0; i < 100; i++)
        {
            Play.Do("wait 0.02");
            top = System.Math.Max(top, Play.At.y);
        }
        Assert.InRange(top, 8.5f, 9f);
    }

    [Fact]
    public void SwipesSteerAndJump()
    {
        Play.Run("LifeLevel", 5);
        Play.Clear();
        Play.Do("swipe 0.2 -5 0");
        // A 0.2 second swipe left is expected to end at x -1.2; the shorter swipe right then moves
        // back 0.6 to -0.6.
        Assert.Equal(-1.2f, Play.At.x, 2);
        Play.Do("swipe 0.1 5 0");
        Assert.Equal(-0.6f, Play.At.x, 2);
        Play.Do("swipe 0.04 0 10");
        Assert.True(Play.At.y > 1.6f);
    }

    [Fact]
    public void InButtonsModeTheOnScreenButtonsSteerAndJump()
    {
        Play.Run("LifeLevel", 5, "Control", 1);
        Play.Clear();
        // In buttons mode a swipe must neither steer nor jump, so x stays 0 and y 1.5.
        Play.Do("swipe 0.2 -5 10");
        Assert.Equal(0f, Play.At.x);
        Assert.Equal(1.5f, Play.At.y, 2);
        Play.Do("touch 0.2 100 140");
        // Holding the left button for 0.2 seconds moves to -1.08; 0.1 seconds on the right-hand
        // button moves back 0.48 to -0.6, and touching it together with the point at 700 moves a
        // further 0.48 and jumps.
        Assert.Equal(-1.08f, Play.At.x, 2);
        Play.Do("touch 0.1 250 140");
        Assert.Equal(-0.6f, Play.At.x, 2);
        Play.Do("touch 0.1 250 140 700 140");
        Assert.Equal(-0.12f, Play.At.x, 2);
        Assert.True(Play.At.y > 1.6f);
    }

    [Fact]
    public void TheTrackKeepsThreeFilledPlatformsAhead()
    {
        Play.Enter();
        GameObject[] platforms = Play.Platforms();
        Assert.Equal(3, platforms.Length);
        int normal = platforms.Count(p => p.name == "Plato(Clone)");
        // Counts every pump clone, active or pooled, and expects four to five for each normal
        // platform.
        Assert.InRange(Engine.objects.Count(g => g.name == "Pump(Clone)"), 4 * normal, 5 * normal);
        GameObject[] grass = Play.Active(g => g.transform.parent == GameObject.Find("GrassContainer").transform);
        Assert.True(grass.Length >= 2 * normal);
        Assert.All(grass, g => Assert.Equal(0.5f, g.transform.position.y));
        // A normal platform at least 100 long must carry a boar among its children, and no other
        // platform may.
        foreach (GameObject p in platforms)
            Assert.Equal(p.name == "Plato(Clone)" && p.transform.localScale.z >= 100f,
                p.transform.children.Any(c => c.gameObject.name == "Boar(Clone)"));
    }

    [Fact]
    public void PassingAPlatformShiftsTheListAndDropsItLater()
    {
        Play.Enter();
        GameObject first = Play.Platforms().OrderBy(p => p.transform.position.z).First();
        // Puts the player 0.1 past the far end of the nearest platform, so that platform is now
        // behind.
        Play.Player.transform.position = new Vector3(0f, 1.5f, first.transform.position.z + first.transform.localScale.z / 2f + 0.1f);
        Play.Do("wait 0.02");
        // Three platforms must still reach ahead of the player while the passed one stays, making
        // four in all.
        Assert.Equal(3, Play.Platforms().Count(p => p.transform.position.z + p.transform.localScale.z / 2f > Play.At.z));
        Assert.Equal(4, Play.Platforms().Length);
        // The passed platform must stay for at least 5.4 seconds and be gone by 5.6.
        Play.Do("wait 5.4");
        Assert.Contains(first, Play.Platforms());
        Play.Do("wait 0.2");
        Assert.DoesNotContain(first, Play.Platforms());

        // Hops past three more platforms, each time to just beyond the far end of the next one
        // ahead.
        for (int i = 0; i < 3; i++)
        {
            GameObject next = Play.Platforms().Where(p => p.transform.position.z > Play.At.z).OrderBy(p => p.transform.position.z).First();
            Play.Player.transform.position = new Vector3(0f, 1.5f, next.transform.position.z + next.transform.localScale.z / 2f + 0.1f);
            Play.Do("wait 0.1");
        }
        GameObject made = Play.Platforms().Where(p => p.name == "Plato(Clone)" && p.transform.position.z > Play.At.z)
            .OrderBy(p => p.transform.position.z).First();
        // Stands 0.5 inside the near end of the first normal platform ahead, after which it must
        // have children.
        Play.Player.transform.position = new Vector3(0f, 1.5f, made.transform.position.z - made.transform.localScale.z / 2f + 0.5f);
        Play.Do("wait 0.1");
        Assert.NotEmpty(made.transform.children);
    }

    [Fact]
    public void APumpIsCountedAndGoesBackToThePool()
    {
        Play.Run("LifeLevel", 5);
        Play.Clear();
        int before = Play.Get<LocalInf>("Config").getPumps();
        GameObject pump = Play.Active(g => g.name == "Pump(Clone)").First();
        // Sets a pump 0.35 below and 1 ahead of the player so it is picked up within 0.1 seconds.
        pump.transform.position = Play.At + new Vector3(0f, -0.35f, 1f);
        Play.Do("wait 0.1");
        Assert.Equal("" + (before + 1), Play.Text("PumpLabel"));
        Assert.Equal(before + 1, Play.Get<LocalInf>("Config").getPumps());
        // A picked-up pump is only deactivated, not destroyed, so it can be used again.
        Assert.False(pump.activeSelf);
        Assert.Contains("Pump", Play.Sounds());
    }

    [Fact]
    public void ALossShowsRedAndABonusLifeGreen()
    {
        Play.Run("LifeLevel", 3, "BonusLife", 2);
        Play.Clear();
        // From 30 health a static enemy is expected to take 20, leaving 10, and the slider 10 over
        // 30, one third.
        Play.Spawn("StaticEnemy", 0f, -0.5f, 1f);
        Play.Do("wait 0.1");
        Assert.Equal(10f, Play.Life);
        Assert.Equal("-20", Play.Text("Hit"));
        Assert.Equal(Red, Play.Get<UILabel>("Hit").color);
        Assert.Equal(1f / 3f, Play.Get<UISlider>("HPSlider").sliderValue, 4);
        // A bonus life is expected to add 4, giving 14, shown with a plus sign in green.
        Play.Spawn("Bonus1", 0f, 0f, 0f);
        Play.Do("wait 0.1");
        Assert.Equal(14f, Play.Life);
        Assert.Equal("14", Play.Text("HP"));
        Assert.Equal("+4", Play.Text("Hit"));
        Assert.Equal(Green, Play.Get<UILabel>("Hit").color);
        Play.Do("wait 1.2");
        Assert.False(Play.Shown("Hit"));
    }

    [Fact]
    public void StrongModeHalvesTheDamageUntilItsTimeRunsOut()
    {
        Play.Run("LifeLevel", 5, "BonusStrong", 1);
        Play.Clear();
        Play.Spawn("Bonus2", 0f, 0f, 0f);
        Play.Do("wait 0.1");
        Assert.True(Play.Shown("BonusPanel"));
        Play.Spawn("Tree", 0f, 0f, 1f);
        Play.Spawn("StaticEnemy", 0f, -0.5f, 3f);
        Play.Spawn("Boar", 0f, -0.5f, 5f);
        Play.Do("wait 0.5");
        // From 50, strong mode expects the tree to cost 5, the static enemy 10 and the boar 20,
        // half of the 10, 20 and 40 those hits cost in the other tests.
        Assert.Equal(50f - 5f - 10f - 20f, Play.Life);
        Play.Do("wait 2.5");
        Assert.False(Play.Shown("BonusPanel"));
        Play.Spawn("Tree", 0f, 0f, 1f);
        Play.Do("wait 0.1");
        // Once the bonus panel is gone a tree costs its full 10 again, taking 15 down to 5.
        Assert.Equal(5f, Play.Life);
    }

    [Fact]
    public void EnemiesAndTreesCostLifeAndNoLifeEndsTheRun()
    {
        Play.Run("LifeLevel", 5);
        Play.Clear();
        GameObject boar = Play.Spawn("Boar", 0f, -0.5f, 3f);
        Play.Do("wait 0.2");
        // A boar costs 40 of the 50 health and no active object with its name remains.
        Assert.Equal(10f, Play.Life);
        Assert.Null(GameObject.Find(boar.name));
        GameObject tree = Play.Spawn("Tree", 0f, 0f, 1f);
        Play.Do("wait 0.1");
        Assert.Equal(0f, Play.Life);
        // A tree that has hit the player loses its tag.
        Assert.Equal("Untagged", tree.tag);
        Assert.Contains("Cry", Play.Sounds());
        float z = Play.At.z;
        Play.Do("wait 0.5");
        // With no health left the player stops: z must not change by more than rounding over half
        // a second.
        Assert.Equal(z, Play.At.z, 1);
        Assert.Contains("Level SceneMainMenu", Play.Do("wait 1.5"));
    }

    [Fact]
    public void ALossInTheAirWaitsForTheLanding()
    {
        Play.Run("LifeLevel", 1);
        Play.Clear();
        Play.Do("swipe 0.04 0 10", "wait 0.1");
        // The tree is placed at the player's own position while in the air, so the hit is
        // immediate.
        Play.Spawn("Tree", 0f, 0f, 0f);
        Play.Do("wait 0.04");
        Assert.Equal(0f, Play.Life);
        // The health is gone at once but the player is still above 2 and no cry is heard yet.
        Assert.True(Play.At.y > 2f);
        Assert.DoesNotContain("Cry", Play.Sounds());
        // The cry must start within two seconds, by which time the player is back at ground height
        // 1.5.
        Assert.True(Play.Until(() => Play.Sounds().Contains("Cry"), 2f));
        Assert.Equal(1.5f, Play.At.y, 2);
    }

    [Fact]
    public void FlyersAndTheBoarMoveAsTheySay()
    {
        // Enter leaves the player waiting for the first touch, so every spawned enemy is measured
        // from a fixed point.
        Play.Enter();
        GameObject ameba = Play.Spawn("Ameba", 0f, 0f, 30f);
        GameObject bug = Play.Spawn("Bug", 0f, 0f, 30f);
        GameObject enemy1 = Play.Spawn("Enemy1", 0f, -1.5f, 30f);
        GameObject super = Play.Spawn("Enemy1Super", -3f, -1.5f, 30f);
        GameObject boar = Play.Spawn("Boar", 0f, -1f, 50f);
        Play.Do("wait 1");
        // After one second each spawned enemy must be at these exact positions; the boar must have
        // come 7 times 0.98 closer.
        Assert.Equal(30f - 5.5f, ameba.transform.position.z, 2);
        Assert.Equal(-2f + 0.7f, ameba.transform.position.x, 2);
        Assert.Equal(30f - 5.5f, bug.transform.position.z, 2);
        Assert.Equal(-1.8f, bug.transform.position.x, 1);
        Assert.Equal(0.9f * 0.98f, enemy1.transform.position.y, 2);
        Assert.Equal(30f, enemy1.transform.position.z, 2);
        Assert.Equal(1.1f * 0.98f, super.transform.position.y, 2);
        Assert.Equal(50f - 7f * 0.98f, boar.transform.position.z, 2);
        // After five seconds in all, the enemies that stood still at first must have moved towards
        // the player.
        Play.Do("wait 4");
        Assert.True(super.transform.position.z < 30f);
        Assert.True(super.transform.position.x > -3f);
        Assert.True(enemy1.transform.position.z < 30f);
        Assert.True(boar.transform.position.z < 50f - 7f * 2f * 0.98f);
    }

    [Fact]
    public void FlyersComeMoreOftenAsTheRunGoesOn()
    {
        Play.Enter();
        // A second constructor built by hand with the ameba prefab, placing them 60 to 90 ahead.
        EnemyConstructor flyers = new GameObject("Flyers").AddComponent<EnemyConstructor>();
        flyers.target = Play.Player;
        flyers.enemy = GameObject.Find("AmebaConstructor").GetComponent<EnemyConstructor>().enemy;
        flyers.minDistance = 60;
        flyers.maxDistance = 90;
        // Each ameba is placed at a 100 percent chance, once a second until 1.5 seconds and then
        // every 0.25 seconds.
        flyers.EnemyTime = new[] { 1f, 0.25f };
        flyers.EnemyChance = new[] { 100, 100 };
        flyers.HardLevelTime = new[] { 1.5f, 100f };
        Play.Do("wait 2");
        // By two seconds one or two amebas may be out; one second later four more, matching the
        // 0.25 second interval.
        Assert.InRange(Play.Active(g => g.name == "Ameba(Clone)").Length, 1, 2);
        Play.Do("wait 1");
        Assert.InRange(Play.Active(g => g.name == "Ameba(Clone)").Length, 5, 6);
        // Amebas are accepted from 40 ahead, below the 60 where they are placed.
        Assert.All(Play.Active(g => g.name == "Ameba(Clone)"), a => Assert.InRange(a.transform.position.z - Play.At.z, 40f, 90f));
    }

    [Fact]
    public void AtTheRunsEndTheMenuShowsItsResults()
    {
        Play.Run("LifeLevel", 5, "Pumps", 7);
        Play.Clear();
        // One pump is picked up below, so the expected count is the current one plus one.
        int pumps = Play.Get<LocalInf>("Config").getPumps() + 1;
        Play.Active(g => g.name == "Pump(Clone)").First().transform.position = Play.At + new Vector3(0f, -0.35f, 1f);
        Play.Do("wait 1");
        // The distance label shows the player's z divided by 3, rounded, with " m".
        Assert.Equal(Mathf.RoundToInt(Play.At.z / 3) + " m", Play.Text("DistanceLabel"));
        Play.Drop();
        string distance = null;
        // Keeps the last distance text shown before the label disappears after the fall, which the
        // results menu must repeat.
        Assert.True(Play.Until(() =>
        {
            if (!Play.Shown("DistanceLabel")) return true;
            distance = Play.Text("DistanceLabel");
            return false;
        }, 2f));
        Assert.Equal(distance, Play.Text("distance"));
        Assert.Equal("" + pumps, Play.Text("pump"));
        // The results must add this run's pumps to the 7 already saved, and store this run's count
        // under L1Pumps.
        Assert.Equal("" + (7 + pumps), Play.Text("allPumps"));
        Assert.Equal(pumps, PlayerPrefs.GetInt("L1Pumps"));
    }

    [Fact]
    public void WhatTheCameraNoLongerSeesIsCleanedUp()
    {
        Play.Run("LifeLevel", 5);
        Play.Clear();
        GameObject pump = Play.Active(g => g.name == "Pump(Clone)").First();
        GameObject effect = Play.Spawn("Effect", 0f, 0f, 10f);
        Play.Do("wait 0.02");
        // Both objects are moved 20 behind the player, out of the camera's view.
        pump.transform.position = Play.At + new Vector3(0f, 0f, -20f);
        effect.transform.position = Play.At + new Vector3(0f, 0f, -20f);
        Play.Do("wait 0.02");
        // The pump is only pooled while the effect is removed from the engine's list.
        Assert.False(pump.activeSelf);
        Assert.DoesNotContain(effect, Engine.objects);
    }

    [Fact]
    public void TheViewportCameraFitsItsCorners()
    {
        Play.Enter();
        Camera view = Play.Get<Camera>("ViewportCamera");
        Vector3 a = Camera.main.WorldToScreenPoint(GameObject.Find("TopLeft").transform.position);
        Vector3 b = Camera.main.WorldToScreenPoint(GameObject.Find("BottomRight").transform.position);
        // The corners' screen points are divided by the 800 by 480 screen, with the rectangle's y
        // taken from the bottom corner.
        Assert.Equal(new Rect(a.x / 800f, b.y / 480f, (b.x - a.x) / 800f, (a.y - b.y) / 480f), view.rect);
        Assert.Equal(view.rect.height, view.orthographicSize);
    }

    [Fact]
    public void SoundsFollowTheSoundSetting()
    {
        Play.Run("LifeLevel", 5);
        Play.Clear();
        Play.Do("wait 1");
        // Ambience must be playing after a second of the run.
        Assert.Contains("Ambience", Play.Sounds());
        SoundManager sound = Play.Get<SoundManager>("Player");
        sound.PlayPump();
        sound.PlayBonus();
        // PlayPump is expected to use the player's own audio source, while PlayBonus uses the
        // SoundEho source.
        Assert.Equal("Pump", Play.Player.audio.clip.name);
        Assert.Equal("Bonus", Play.Get<AudioSource>("SoundEho").clip.name);
        Assert.True(Play.Get<AudioSource>("SoundEho").isPlaying);

        // With Sound set to 0 nothing plays, even when the sound manager is called directly.
        Play.Run("LifeLevel", 5, "Sound", 0);
        Assert.Empty(Play.Sounds());
        Play.Get<SoundManager>("Player").PlayFight();
        Play.Get<SoundManager>("Player").PlayCry();
        Assert.Empty(Play.Sounds());
    }
}
