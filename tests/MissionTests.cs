/*
 * Checks play inside a mission: the HUD and music at start, the idle state before the first press,
 * steering by press and by joystick, player fire and items, enemy waves and their fire, the ground
 * guns, kills and the score text. Tests reach a state by pressing at screen pixels, by placing
 * pooled objects or player bullets directly, and by moving time on with waits. Positions are
 * checked in world units, in a view 10 high and 16:9 wide, so the right edge is at about 8.89.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
    static Vector3 P(string name) => GameObject.Find(name).transform.position;
    int Lines(string start) => Show().Split('\n').Count(l => l.StartsWith(start));
    void Tap() => Run("press 300 360", "wait 0.05", "release");

    // Missions after the first are reached the way OK on the complete panel reaches them.
    void Level(int n)
    {
        Run("click Play");
        // OK on the complete panel moves one mission on, so n - 1 calls after Play reach mission
        // n.
        for (int i = 1; i < n; i++) { HandleUI_MissionComplete.instance.onClick_btnOK(); Run("wait 0"); }
    }

    static GameObject Child(string parent, string name)
    {
        Transform t = GameObject.Find(parent).transform;
        for (int i = 0; i < t.childCount; i++) if (t.GetChild(i).name == name) return t.GetChild(i).gameObject;
        return null;
    }

    /// <summary>
    /// Gives the angle of v from the x axis in degrees, from -180 to 180; for example, (1,1) gives
    /// 45.
    /// </summary>
    static float Deg(Vector3 v) => (float)(Math.Atan2(v.y, v.x) * 180 / Math.PI);

    static void Shoot(float x, float y) =>
        object_pooling.instance.instance_BulletPlayer(new Vector3(x, y, 0), Quaternion.identity).GetComponent<Bullet>().power = 10;

    [Fact]
    public void Mission_start_shows_the_chosen_plane_the_full_HUD_and_plays_the_music()
    {
        Run("click Play");
        string s = Show();
        Assert.Contains("Audio Music: Level1 volume=1.00 mute=False playing=True\n", s);
        Assert.True(GameObject.Find("Music").GetComponent<AudioSource>().loop);
        Assert.Contains("Sprite Player/Plane0: -6.00,0.00\n", s);
        Assert.DoesNotContain("Player/Plane1", s);
        foreach (string line in new[] { "Image Heart1: Heart1 xScale=1.00", "Image Heart3: Heart3 xScale=1.00", "Image HP: HP xScale=1.00",
            "Text AirCraft1Die: 0", "Text AirCraft1Max: /3", "Text AirCraft2Die: 0", "Text AirCraft2Max: /1",
            "Text Score: 0000000", "Text Medal: 000000", "Text Rocket: 0" })
            Assert.Contains(line + "\n", s);
        var pc = GameObject.Find("Player").GetComponent<PlayerController>();
        // The plane's stats match plane 0's menu figures: energy 100, power 10, speed 5.
        Assert.Equal((100, 10, 5f), (pc.Energy, pc.Damage, pc.Speed));
    }

    [Fact]
    public void Nothing_moves_or_spawns_before_the_first_press()
    {
        Run("click Play", "wait 3");
        Assert.False(DataGame.instance.isPlay);
        Assert.Contains("Sprite Background/Tile0: 0.00,0.00\n", Show());
        Assert.Equal(0, Lines("Sprite AIRCRAFT_MISSION"));
        Tap();
        Run("wait 2.1");
        Assert.True(DataGame.instance.isPlay);
        // Tile0 at -2.1 after 2.1 s shows that the ground scrolls 1 unit per second once play
        // starts.
        Assert.Contains("Sprite Background/Tile0: -2.1", Show());
        Assert.Equal(1, Lines("Sprite AIRCRAFT_MISSION"));
    }

    [Fact]
    public void A_held_press_draws_the_plane_at_its_speed_kept_on_screen_but_not_a_press_on_UI()
    {
        Run("click Play", "press 1400 800", "wait 1");
        // At speed 5 the plane covers 5 × 59/60 ≈ 4.92 units in the first second of the press.
        Assert.Equal(5 * 59 / 60f, Vector3.Distance(new Vector3(-6, 0, 0), P("Player")), 2);
        var corner = new Vector3(5 * 16 / 9f, 5, 0);// the top right edge of the view, not the point pressed off it
        Run("wait 4");
        Assert.True(Vector3.Distance(corner, P("Player")) < 0.01f);
        // A press on the Pause button is over UI, so it does not steer the plane.
        Run("press 0 0 Pause", "wait 1");
        Assert.True(Vector3.Distance(corner, P("Player")) < 0.01f);
    }

    [Fact]
    public void Joystick_drag_moves_the_plane_and_the_knob_up_to_its_range()
    {
        Run("click Joystick", "click ControlAccept", "click Play", "press 150 150 Joystick", "drag 400 150", "wait 1");
        Transform knob = GameObject.Find("Knob").transform;
        // The knob follows the drag only up to 100 units: a 250-pixel drag puts it at 100 and a
        // 50-pixel drag at 50. Release centres it and stops the plane.
        Assert.Equal(new Vector3(100, 0, 0), knob.localPosition);
        Assert.Equal(-6 + 5 * 59 / 60.0, P("Player").x, 0.1);
        Assert.Equal(0, P("Player").y, 2);
        Run("drag 200 150", "wait 0.05");
        Assert.Equal(new Vector3(50, 0, 0), knob.localPosition);
        Run("release", "wait 0.05");
        float x = P("Player").x;
        Run("wait 1");
        Assert.Equal(x, P("Player").x);
        Assert.Equal(Vector3.zero, knob.localPosition);
    }

    [Fact]
    public void Fire_sends_bullets_right_two_with_double_bullet_and_the_laser_instead()
    {
        StartMission();
        Run("wait 0.3");
        GameObject b = object_pooling.instance.list_BulletPlayer[0];
        float x = b.transform.position.x;
        Run("wait 0.1");
        // Player bullets go right at 15 units per second (1.5 in 0.1 s), starting at y 0 while the
        // plane is on the centre line.
        Assert.Equal(x + 1.5f, b.transform.position.x, 2);
        Assert.Equal(0, Show().Split('\n').Count(l => l.StartsWith("Sprite BulletPlayer") && !l.EndsWith(",0.00")));
        Pick(1);
        Run("wait 0.3");
        // Double bullet fires a pair at 0.2 above and below the plane; the laser then replaces
        // bullets altogether.
        Assert.Contains(",0.20\n", Show());
        Assert.Contains(",-0.20\n", Show());
        Pick(3);
        Run("wait 1.5");
        Assert.Contains("Sprite Player/Laser/LaserBeam", Show());
        Assert.Equal(0, Lines("Sprite BulletPlayer"));
        Run("wait 4", "drag 1279 719", "wait 5", "release", "wait 3");// bullets made at the view's edge leave too
        Assert.Equal(0, Lines("Sprite BulletPlayer"));
    }

    [Fact]
    public void Waves_come_every_two_seconds_fly_left_and_leave_the_screen_the_extra_type_from_mission_2()
    {
        Run("click Play", "press 300 720", "wait 1", "release", "wait 1.1");
        GameObject first = object_pooling.instance.list_AirCraft1.Concat(object_pooling.instance.list_AirCraft2).Single();
        Vector3 p = first.transform.position;
        // The first wave plane starts near x 9.89, just past the right edge. It flies level at 3
        // units per second and is put away once it passes x -9.
        Assert.Equal(9.89, p.x, 0.3);
        Run("wait 2");
        Assert.Equal(p.x - 6.0, first.transform.position.x, 0.01);
        Assert.Equal(p.y, first.transform.position.y);
        Assert.Equal(2, Lines("Sprite AIRCRAFT_MISSION"));
        Run("wait 5");
        Assert.False(first.activeSelf);
        Assert.True(first.transform.position.x < -9);
        Assert.Equal(0, Lines("Sprite AirCraft(Clone)"));

        // Type-2 planes join the waves only from mission 2.
        Level(2);
        Tap();
        Run("wait 1");
        Assert.Equal(1, Lines("Sprite AirCraft(Clone)/Sprite"));
    }

    [Fact]
    public void Enemy_fire_goes_left_in_mission_1_at_the_player_from_mission_3_and_leaves_the_screen()
    {
        Run("click Play");
        Tap();
        object_pooling.instance.instance_Aircraft1(new Vector3(-7, 3, 0), Quaternion.identity);
        Run("wait 0.05");
        GameObject b = object_pooling.instance.list_Bullet2[0];
        // In mission 1, enemy bullets fly straight left from 0.2 above their plane; one fired from
        // x -7 is gone within half a second.
        Assert.Equal(-Vector3.right, b.GetComponent<Control_Bullet2>().dir);
        Assert.Equal(3.2f, b.transform.position.y, 2);
        Run("wait 0.5");
        Assert.False(b.activeSelf);

        // From mission 3, the bullet heads along the line to where the player was when it was
        // fired.
        Level(3);
        Tap();
        object_pooling.instance.instance_Aircraft1(new Vector3(5, 3, 0), Quaternion.identity);
        Run("wait 0.05");
        b = object_pooling.instance.list_Bullet2[0];
        Vector3 from = b.transform.position, aim = (P("Player") - from).normalized;
        Run("wait 0.2");
        Assert.True(Vector3.Distance(aim, (b.transform.position - from).normalized) < 0.01f);
    }

    [Fact]
    public void Tank_turns_its_head_toward_the_player_and_fires_the_cannon_closes_in_and_fires()
    {
        Run("click Play");
        GameObject tank = Child("Tile0", "Tank"), cannon = Child("Tile1", "Cannon");
        tank.SetActive(true);// RandomMap may have hidden them
        cannon.SetActive(true);
        Transform head = tank.transform.GetChild(0);
        Run("wait 1");
        // The ground guns do not fire before the first press.
        Assert.Equal(0, Lines("Sprite Bullet3"));
        Tap();
        Run("wait 0.2");
        GameObject shot = object_pooling.instance.list_Bullet3.Single();
        Vector3 toPlayer = (P("Player") - tank.transform.position).normalized;
        Assert.True(Vector3.Distance(toPlayer, shot.GetComponent<Control_Bullet2>().dir.normalized) < 0.2f);
        float angle = Deg(head.right);
        Run("wait 2");
        // The head's angle falls by more than a degree over 2 s as it follows the player. The
        // cannon rises above y -1.9 and fires left at its own height.
        Assert.True(Deg(head.right) < angle - 1);
        Vector3 c = cannon.transform.position;
        Assert.True(c.y > -1.9f);
        Assert.Contains(object_pooling.instance.list_Bullet3, o => o.activeSelf && o.transform.position.x < c.x && Math.Abs(o.transform.position.y - c.y) < 0.3f);
        Run("wait 4");// the head keeps up with the player, so the tank fires again on its first pass
        // More than one shoot line in Player.log in the test's folder means the tank fired again.
        Assert.True(System.IO.File.ReadAllLines(System.IO.Path.Combine(dir, "Player.log")).Count(l => l == "shoot") > 1);
    }

    [Fact]
    public void Shot_down_planes_score_count_and_blast_and_a_reused_one_needs_its_full_energy_again()
    {
        Run("click Play");
        Tap();
        GameObject e = null;
        for (int round = 1; round <= 2; round++)
        {
            // In each round, one 10-power bullet leaves the plane flying and a second downs it, so
            // the pooled plane comes back with its energy refilled. Each kill adds 20 to the
            // score.
            GameObject o = object_pooling.instance.instance_Aircraft1(new Vector3(4, 3, 0), Quaternion.identity);
            Assert.True(e == null || e == o);// the second round takes the same plane from the pool
            e = o;
            Run("wait 0.1");
            Shoot(0, 3);
            Run("wait 0.4");
            Assert.True(e.activeSelf);
            Assert.Contains("Text AirCraft1Die: " + (round - 1) + "\n", Show());
            Shoot(0, 3);
            Run("wait 0.4");
            Assert.False(e.activeSelf);
            string s = Show();
            Assert.Contains("Text AirCraft1Die: " + round + "\n", s);
            Assert.Contains("Text Score: 00000" + 20 * round + "\n", s);
            Assert.Contains("Audio Sfx: BlastAirSmall volume=1.00 mute=False playing=True\n", s);
            Assert.Equal(2, Lines("Sprite Effect(Clone)"));
        }
    }

    [Fact]
    public void Item_roll_gives_names_matching_their_sprites_or_hides_the_item()
    {
        Run("click Play");
        Tap();
        Pick(0);
        GameObject it = object_pooling.instance.list_Item.Single();
        var h = it.GetComponent<HandleItem>();
        int hidden = 0;
        var names = new System.Collections.Generic.HashSet<string>();
        for (int i = 0; i < 400; i++)
        {
            it.SetActive(true);
            // load_Item(-1) rolls an item at random and sometimes hides it instead. Over 400 rolls
            // both outcomes occur, and each shown name matches its sprite.
            h.load_Item(-1);
            if (!it.activeSelf) hidden++;
            else
            {
                Assert.Equal(it.name, h.spRenderer.sprite.name);
                names.Add(it.name);
            }
        }
        Assert.InRange(hidden, 1, 399);
        Assert.Equal(7, names.Count);// every item, ITEM_SOCKET included
    }

    [Fact]
    public void Score_is_padded_to_seven_digits_and_longer_scores_are_not_cut()
    {
        Run("click Play");
        HandleUIGame.instance.load_Score(1234);
        Assert.Contains("Text Score: 0001234\n", Show());
        // 1234 plus 12344444 makes 12345678, which prints in full at eight digits, and i_highscore
        // follows the score.
        HandleUIGame.instance.load_Score(12345678 - 1234);
        Assert.Contains("Text Score: 12345678\n", Show());
        Assert.Equal(12345678, DataGame.instance.i_highscore);
    }
}
