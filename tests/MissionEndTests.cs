/*
 * Plays missions to their ends: item pickups, damage, hearts and the fail panel, the boss and the
 * complete panel, the high-score table, pause, ground scrolling and the blast sound. The helpers
 * place pooled objects straight onto the player's position and wait a tenth of a second for the
 * collision to be handled. They drive the HUD through HandleUIGame's public methods rather than
 * through real play. Win waits three seconds because the complete panel appears only after that
 * delay.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Evredex.CorePlugin;
using UnityEngine;
using Xunit;

public class MissionEndTests : GameTest
{
    static Transform Player => GameObject.FindGameObjectWithTag(Constrains.TAG_ME_PLAYER).transform;
    static HandleUIGame Hud => HandleUIGame.instance;
    static int Mission => DataGame.instance.get_idMission();

    /// <summary>
    /// Fires an enemy bullet of the given power from the player's own position, so the hit has
    /// landed 0.1 s later.
    /// </summary>
    void Shoot(int power)
    {
        object_pooling.instance.instance_Bullet2(Player.position, Quaternion.identity).GetComponent<infomation_Bullet>().i_Power = power;
        Run("wait 0.1");
    }

    /// <summary>
    /// Puts an enemy plane of type 1, or of type 2 when asked, onto the player so the two collide.
    /// </summary>
    void Ram(bool type2 = false)
    {
        if (type2) object_pooling.instance.instance_Aircraft2(Player.position, Quaternion.identity);
        else object_pooling.instance.instance_Aircraft1(Player.position, Quaternion.identity);
        Run("wait 0.1");
    }

    void Win()
    {
        Hud.wait_ShowWin();
        Run("wait 3");
    }

    // the player's plane, its bullets and the ground: what the pause stops
    static string Ours(string screen) =>
        string.Join("\n", screen.Split('\n').Where(l => Regex.IsMatch(l, "^Sprite (Player|BulletPlayer|Background)")));

    /// <summary>
    /// Mission index 3 is the last one, so after this win OK leads to the name field and Save
    /// writes the table.
    /// </summary>
    void SaveScore(string name)
    {
        DataGame.instance.save_idMission(3);
        Win();
        Run("click OK", "type Name " + name, "click Save");
    }

    [Fact]
    public void Flying_into_items_applies_them_and_timed_ones_end_after_five_seconds()
    {
        StartMission();
        Run("release");
        // load_HP takes damage: 60 leaves 40 of 100, and item 2 then brings it to 90, hence xScale
        // 0.90.
        Hud.load_HP(60);
        Pick(2);
        Assert.Contains("Image HP: HP xScale=0.90\n", Show());
        // Items 0, 5, 1, 4 and 6 between them give a medal, a rocket, the guard, both supports and
        // bullet type 1.
        foreach (int id in new[] { 0, 5, 1, 4, 6 }) Pick(id);
        string s = Show();
        Assert.Equal(1, PlayerPrefs.GetInt("MEDAL"));
        Assert.Contains("Text Medal: 000001\n", s);
        Assert.Contains("Text Rocket: 1\n", s);
        Assert.Contains("Sprite Player/Guard:", s);
        Assert.Contains("Sprite Player/Plane0/Support1:", s);
        Assert.Contains("Sprite Player/Plane0/Support2:", s);
        var shot = Player.GetComponent<ShotBullet>();
        Assert.Equal(1, shot.currentBulletType);
        float y = Player.position.y;
        Assert.Contains(object_pooling.instance.list_BulletPlayer, b => b.activeSelf && System.Math.Abs(b.transform.position.y - y - 0.7f) < 0.01f);
        Pick(3);
        Assert.Contains("Sprite Player/Laser/LaserBeam:", Show());
        Assert.Equal(2, shot.currentBulletType);
        // Guard, supports and laser are timed: five seconds later all are gone and the bullet type
        // is back to 0.
        Run("wait 5");
        s = Show();
        Assert.DoesNotContain("Player/Guard", s);
        Assert.DoesNotContain("Support1", s);
        Assert.DoesNotContain("LaserBeam", s);
        Assert.Equal(0, shot.currentBulletType);
    }

    [Fact]
    public void Enemy_hits_lower_hp_ramming_costs_a_heart_and_the_last_heart_fails_the_mission()
    {
        StartMission();
        Run("release");
        GameObject.Find("Tank").SetActive(false);// its aimed shells would land at moments of their own
        Shoot(10);
        Assert.Contains("Image HP: HP xScale=0.90\n", Show());
        var pc = Player.GetComponent<PlayerController>();
        pc.ShowGuard(true);
        // With the guard on, a 14-power shot costs only 2 HP, taking 90 to 88.
        Shoot(14);
        Assert.Contains("Image HP: HP xScale=0.88\n", Show());
        pc.ShowGuard(false);
        // A ram costs a whole heart, refills HP and hides the plane. While it is hidden, neither a
        // bullet nor a ram touches it.
        Ram();
        Assert.DoesNotContain("Image Heart3", Show());
        Assert.DoesNotContain("Sprite Player/Plane0", Show());
        Shoot(10);// the hidden plane takes no hit and no ram
        Ram();
        Assert.Contains("Image HP: HP xScale=1.00\n", Show());
        Assert.Contains("Image Heart2", Show());
        Run("wait 1");
        Assert.Contains("Sprite Player/Plane0", Show());
        // The plane returns after a second and stays deathless for about five seconds, so the ram
        // in between costs nothing.
        Assert.True(pc.isDeathless);
        Ram();
        Assert.Contains("Image Heart2", Show());
        Run("wait 5");
        Assert.False(pc.isDeathless);
        Hud.load_heart();
        Assert.DoesNotContain("Text FailScore", Show());
        // load_heart took the second heart, so this ram takes the last one and fails the mission.
        // Later rams and shots change nothing, and the fail panel asks for one interstitial within
        // three seconds.
        Ram();
        Assert.Contains("Text FailScore", Show());
        Assert.False(DataGame.instance.isPlay);
        Ram();
        Shoot(10);
        Run("wait 3");
        Assert.Contains("Image HP: HP xScale=1.00\n", Show());
        Assert.Equal(1, AdmobControl.Instance.interstitialCount);
    }

    [Fact]
    public void The_boss_comes_alone_fires_and_its_destruction_completes_the_mission()
    {
        StartMission();
        Run("release");
        // Three type-1 kills and one type-2 kill meet the /3 and /1 targets and call the boss; no
        // regular planes fly while it is out.
        for (int i = 0; i < 3; i++) Hud.load_AirCraft1Die();
        Hud.load_AirCraft2Die();
        GameObject boss = GameObject.Find("Boss(Clone)");
        Vector3 start = boss.transform.position;
        Run("wait 2.5");
        Assert.NotEqual(start, boss.transform.position);
        Assert.NotEmpty(object_pooling.instance.list_Bullet2);
        Assert.Empty(object_pooling.instance.list_AirCraft1.Concat(object_pooling.instance.list_AirCraft2));
        // A 200-power player bullet on the boss destroys it, and it drops at least ten medals, all
        // shown.
        object_pooling.instance.instance_BulletPlayer(boss.transform.position, Quaternion.identity).GetComponent<Bullet>().power = 200;
        Run("wait 0.1", "click Pause");
        string s = Show();
        Assert.False(boss.activeSelf);
        Assert.True(object_pooling.instance.list_Item.Count >= 10);
        Assert.All(object_pooling.instance.list_Item, o => Assert.True(o.activeSelf && o.name == DataGame.ITEM0_BADGES));// every medal dropped is shown
        // A Pause right after the kill opens no pause panel, and the complete panel, with 0000200,
        // appears only three seconds later.
        Assert.DoesNotContain("Button Continue", s);
        Assert.DoesNotContain("Text CompleteScore", s);
        Run("wait 3");
        Assert.Contains("Text CompleteScore: 0000200\n", Show());
    }

    [Fact]
    public void Mission_complete_carries_the_run_to_the_next_mission_and_the_last_one_saves_a_high_score()
    {
        Run("click Play");
        // The lost heart, 30 damage and 120 points are all carried into level2 by OK, with the
        // mission index now 1.
        Hud.load_heart();
        Hud.load_HP(30);
        Hud.load_Score(120);
        Win();
        string s = Show();
        Assert.Contains("Text CompleteScore: 0000120\n", s);
        Assert.Contains("Text CompleteMedal: 000000\n", s);
        Run("click OK");
        s = Show();
        Assert.StartsWith("scene level2\n", s);
        Assert.Equal(1, Mission);
        Assert.Contains("Image Heart2", s);
        Assert.DoesNotContain("Image Heart3", s);
        Assert.Contains("Image HP: HP xScale=0.70\n", s);
        Assert.Contains("Text Score: 0000120\n", s);
        // The table is saved under TOPSOCRE as comma-separated scores. OK2 after the last mission
        // returns to the menu with the index back at 0.
        SaveScore("Ace");
        Assert.Contains("Text Top1: 1. Ace: 120\n", Show());
        Assert.Equal("120,0,0", PlayerPrefs.GetString("TOPSOCRE"));
        Run("click OK2");
        Assert.StartsWith("scene sceneStart\n", Show());
        Assert.Equal(0, Mission);
    }

    [Fact]
    public void Mission_fail_shows_score_and_table_asks_the_ad_and_offers_retry_share_and_menu()
    {
        PlayerPrefs.SetString("TOPSCORE_NAME", "Bo,Cy,Di");
        PlayerPrefs.SetString("TOPSOCRE", "300,200,100");
        StartMission();
        // Three load_heart calls end the run, and once it has failed, Pause is ignored.
        DataGame.instance.save_idMission(2);
        Hud.load_Score(50);
        for (int i = 0; i < 3; i++) Hud.load_heart();
        Run("click Pause");
        string s = Show();
        Assert.Contains("Text FailScore: 0000050\n", s);
        Assert.Contains("Text Top1: 1. Bo: 300\n", s);
        Assert.Contains("Text Top3: 3. Di: 100\n", s);
        Assert.DoesNotContain("Button Continue", s);
        // The interstitial is asked exactly three seconds after the fail: none at 2.9 s, one at
        // 3.0 s.
        Run("wait 2.9");
        Assert.Equal(0, AdmobControl.Instance.interstitialCount);
        Run("wait 0.1", "click Share");
        Assert.Equal(1, AdmobControl.Instance.interstitialCount);
        Assert.Equal(1, SocialControl.Instance.shareCount);
        // Retry restarts at level1 with index 0, score 0 and three hearts, even though index 2 was
        // set.
        Run("click Retry");
        s = Show();
        Assert.StartsWith("scene level1\n", s);
        Assert.Equal(0, Mission);
        Assert.Contains("Text Score: 0000000\n", s);
        Assert.Contains("Image Heart3", s);
        for (int i = 0; i < 3; i++) Hud.load_heart();
        Run("click FailMenu");
        Assert.StartsWith("scene sceneStart\n", Show());
    }

    [Fact]
    public void Pause_freezes_play_with_the_saved_mute_icon_until_continue_and_can_go_to_the_menu()
    {
        Run("click Sound");
        StartMission();
        Run("wait 2.5", "click Pause");
        string s = Show();
        Assert.False(DataGame.instance.isPlay);
        Assert.Contains("Button Continue", s);
        Assert.Contains("Image PauseSoundOff", s);
        Run("wait 1");
        // A second of pause leaves the player, its bullets and the ground where they were; after
        // Continue they move again.
        Assert.Equal(Ours(s), Ours(Show()));
        Run("click Continue", "wait 0.5");
        Assert.True(DataGame.instance.isPlay);
        Assert.DoesNotContain("Button Continue", Show());
        Assert.NotEqual(Ours(s), Ours(Show()));
        Run("click Pause", "click PauseMenu");
        Assert.StartsWith("scene sceneStart\n", Show());
    }

    [Fact]
    public void Ground_tiles_scroll_only_in_play_and_the_one_leaving_goes_after_the_last_redecorated()
    {
        Run("click Play", "wait 1");
        // Before the first press the ground stays at 0. Once play starts, Tile0 scrolls about 1
        // unit per second.
        Assert.Contains("Sprite Background/Tile0: 0.00,0.00\n", Show());
        Run("press 300 360", "wait 0.1", "release", "wait 1");
        Transform tile0 = GameObject.Find("Tile0").transform, tile2 = GameObject.Find("Tile2").transform;
        Assert.InRange(tile0.position.x, -1.2f, -1f);
        // Tile0's decorations are hidden here so the test can see them shown again when the tile
        // is moved ahead.
        for (int i = 0; i < tile0.childCount; i++) tile0.GetChild(i).gameObject.SetActive(false);
        Run("wait 8");
        Assert.InRange(tile0.position.x, -9.2f, -9f);// its centre is past the left edge, its right half still on screen
        Run("wait 9");
        // The tiles sit 18 apart. After about 18 units of scroll, Tile0 is moved to Tile2's x + 18
        // and redecorated, and 18 s later Tile1 goes behind Tile0 the same way.
        Assert.Equal(tile2.position.x + 18, tile0.position.x, 2);
        Assert.Contains(Enumerable.Range(0, tile0.childCount), i => tile0.GetChild(i).gameObject.activeSelf);
        Run("wait 18");
        Assert.Equal(tile0.position.x + 18, GameObject.Find("Tile1").transform.position.x, 2);
    }

    [Fact]
    public void An_explosion_plays_its_blast_clip_at_the_saved_effects_volume()
    {
        // The effects volume accepted in the menu, 0.4, is the volume the blast plays at.
        Run("set SfxVolume 0.4", "click OptionAccept");
        StartMission();
        Run("release");
        Ram(true);
        Assert.Contains("Audio Sfx: BlastAir volume=0.40 mute=False playing=True\n", Show());
    }

    [Fact]
    public void Load_hp_damages_loses_a_heart_and_refills_clamps_at_max_and_fails_on_the_last_heart()
    {
        Run("click Play");
        Hud.load_HP(30);
        Assert.Contains("Image HP: HP xScale=0.70\n", Show());
        // Negative damage heals but clamps at max: 70 + 50 stays at 100.
        Hud.load_HP(-50);
        Assert.Equal(100, Hud.i_CurrentHP);
        // Damage past the HP left costs a heart and refills to 100. The next 100 takes heart 2 but
        // not the run; the one after takes the last heart and sets isDie, and further damage then
        // leaves the bar at 0.
        Hud.load_HP(120);
        Assert.Equal(2, Hud.i_Heart);
        Assert.Equal(100, Hud.i_CurrentHP);
        Assert.True(Hud.isSubHeart);
        Assert.DoesNotContain("Image Heart3", Show());
        Hud.load_HP(100);
        Assert.False(Hud.isDie);
        Hud.load_HP(100);
        Assert.True(Hud.isDie);
        Assert.Contains("Text FailScore", Show());
        Hud.load_HP(100);
        Assert.Contains("Image HP: HP xScale=0.00\n", Show());
    }

    [Fact]
    public void The_boss_is_called_once_and_only_when_both_kill_targets_are_met()
    {
        int Bosses() => Regex.Matches(Show(), @"Sprite Boss\(Clone\)/Sprite").Count;
        Run("click Play");
        // The boss shows only at the third type-1 kill, once the type-2 target is already met;
        // later kills call no second boss.
        Hud.load_AirCraft1Die();
        Hud.load_AirCraft1Die();
        Hud.load_AirCraft2Die();
        Assert.Equal(0, Bosses());
        Hud.load_AirCraft1Die();
        Assert.Equal(1, Bosses());
        Hud.load_AirCraft1Die();
        Hud.load_AirCraft2Die();
        Assert.Equal(1, Bosses());
    }

    [Fact]
    public void High_score_table_starts_empty_inserts_moving_lower_entries_down_and_keeps_ties()
    {
        // A fresh launch writes an empty table: three empty names and three zeros.
        Assert.Equal(",,", PlayerPrefs.GetString("TOPSCORE_NAME"));
        Assert.Equal("0,0,0", PlayerPrefs.GetString("TOPSOCRE"));
        PlayerPrefs.SetString("TOPSCORE_NAME", "A,B,C");
        PlayerPrefs.SetString("TOPSOCRE", "500,300,100");
        Run("click Play");
        // 400 goes in between 500 and 300, so C and its 100 drop off the end.
        Hud.load_Score(400);
        SaveScore("Ace");
        Assert.Contains("Text Top2: 2. Ace: 400\nText Top3: 3. B: 300\n", Show());
        Assert.Equal("500,400,300", PlayerPrefs.GetString("TOPSOCRE"));
        Assert.Equal("A,Ace,B", PlayerPrefs.GetString("TOPSCORE_NAME"));
        Launch();
        Run("click Play");
        // After a relaunch, a 300 equal to the lowest entry is not added, so both strings stay
        // unchanged.
        Hud.load_Score(300);
        SaveScore("Tie");
        Assert.Equal("500,400,300", PlayerPrefs.GetString("TOPSOCRE"));
        Assert.Equal("A,Ace,B", PlayerPrefs.GetString("TOPSCORE_NAME"));
    }

    [Fact]
    public void Ok_walks_the_missions_level1_to_level4_and_ok2_acts_only_after_the_last()
    {
        Run("click Play");
        for (int n = 2; n <= 4; n++)
        {
            // Called before the last mission, onClick_btnOK2 changes nothing, as the scene check
            // after OK shows.
            HandleUI_MissionComplete.instance.onClick_btnOK2();// refused before the last mission
            Hud.load_Score(100);
            Win();
            Run("click OK");
            Assert.StartsWith("scene level" + n + "\n", Show());
            Assert.Equal(n - 1, Mission);
        }
        // At mission index 3, the win's OK stays in level4 and offers the name field instead of
        // loading another level.
        Win();
        Run("click OK");
        Assert.StartsWith("scene level4\n", Show());
        Assert.Equal(3, Mission);
        Assert.Contains("Input Name", Show());
        // a run started from the menu is fresh, after OK2 as after PauseMenu
        Run("type Name Al", "click Save", "click OK2", "click Play");
        Assert.Equal(0, Mission);
        Assert.Contains("Text Score: 0000000\n", Show());
        Hud.load_Score(100);
        Win();
        Run("click OK", "click Pause", "click PauseMenu", "click Play");
        Assert.StartsWith("scene level1\n", Show());
        Assert.Equal(0, Mission);
        Assert.Contains("Text Score: 0000000\n", Show());
    }
}
