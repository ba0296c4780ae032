/*
 * Drives the start menu through typed commands and checks the printed screen and the saved
 * settings: browsing and unlocking planes, volumes, the control choice, mute, and what a relaunch
 * keeps. Each test starts from GameTest's fresh launch and writes any other starting state through
 * DataGame or PlayerPrefs before clicking.
 */
using Evredex.CorePlugin;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Launch_shows_full_volumes_no_medals_and_the_free_plane_unlocked()
    {
        // Plane 0 is unlocked on a fresh launch, so neither unlock button shows; medals print as
        // six digits.
        string screen = Show();
        Assert.Contains("Scrollbar MusicVolume: 1.00\nScrollbar SfxVolume: 1.00\n", screen);
        Assert.Contains("Text Medal: 000000\nText Energy: 100\nText Power: 10\nText Speed: 5\n", screen);
        Assert.DoesNotContain("Button Upgrade", screen);
        Assert.DoesNotContain("Button InApp", screen);
    }

    [Fact]
    public void A_second_launch_keeps_medals_unlocks_mute_and_scores_but_resets_volumes()
    {
        DataGame.instance.save_Medal(12);
        Run("click Next", "click Upgrade", "click Sound", "set SfxVolume 0.4", "click OptionAccept");
        PlayerPrefs.SetString(DataGame.instance.TOPSCORE, "90,50,10");

        // Medals, unlocks, mute and the score list come back from the settings file, but the
        // SfxVolume accepted before the relaunch does not.
        Launch();

        string screen = Show();
        Assert.Contains("Text Medal: 000012\n", screen);
        Assert.Contains("Audio Music: none volume=1.00 mute=True", screen);
        Assert.Contains("Scrollbar SfxVolume: 1.00\n", screen);
        Assert.Equal(90, DataGame.instance.listHighScore[0]);
        Assert.DoesNotContain("Button Upgrade", Run("click Next", "show"));
    }

    [Fact]
    public void Next_and_Back_show_each_plane_at_once_and_wrap_at_both_ends()
    {
        // Back from plane 0 wraps to the last plane (energy 250), which is locked; two Next clicks
        // then pass plane 0 (energy 100) and plane 1 (energy 150).
        Assert.Contains("Text Energy: 250\n", Run("click Back", "show"));
        string locked = Show();
        Assert.Contains("Button Upgrade\nText UpgradeMedal: 20\nButton InApp\nText Price: $2.99\n", locked);
        Assert.Contains("Text Energy: 100\n", Run("click Next", "show"));
        Assert.Contains("Text Energy: 150\n", Run("click Next", "show"));
    }

    [Fact]
    public void Upgrade_unlocks_a_plane_only_when_the_saved_medals_reach_its_price()
    {
        // After save_Medal(4), Upgrade leaves plane 1 locked with saved info 0; after
        // save_Medal(5), the same click unlocks it and saves 1.
        DataGame.instance.save_Medal(4);
        Run("click Next", "click Upgrade");
        Assert.Contains("Button Upgrade", Show());
        Assert.Equal(0, DataGame.instance.get_InfoAirCraft(1));

        DataGame.instance.save_Medal(5);
        Run("click Upgrade");
        Assert.DoesNotContain("Button Upgrade", Show());
        Assert.Equal(1, DataGame.instance.get_InfoAirCraft(1));
    }

    [Fact]
    public void InApp_stays_locked_while_billing_answers_unpaid_and_unlocks_on_success()
    {
        // The billing stub never pays, so both buttons remain two seconds later.
        Run("click Next", "click InApp", "wait 2");
        Assert.Contains("Button Upgrade", Show());
        Assert.Contains("Button InApp", Show());

        // Setting the flag stands in for a paid answer: within 0.1 s the menu unlocks the plane
        // and clears the flag again.
        InAppPurchaseHandle.Instance.isBuySuccess = true;
        string screen = Run("wait 0.1", "show");
        Assert.DoesNotContain("Button Upgrade", screen);
        Assert.DoesNotContain("Button InApp", screen);
        Assert.False(InAppPurchaseHandle.Instance.isBuySuccess);
    }

    [Fact]
    public void Play_starts_mission_one_only_with_an_unlocked_plane()
    {
        // Play on locked plane 1 stays in sceneStart. Once the plane is unlocked, Play loads
        // level1, saves the choice and uses plane 1's energy, 150, as max HP.
        Run("click Next", "click Play");
        Assert.Equal("sceneStart", Engine.SceneName);

        DataGame.instance.save_InfoAirCraft(1, 1);
        Run("click Play");
        Assert.Equal("level1", Engine.SceneName);
        Assert.Equal(1, PlayerPrefs.GetInt(DataGame.instance.ID_PLAYERSELECT));
        Assert.Contains("Sprite Player/Plane1: -6.00,0.00\n", Show());
        Assert.Equal(150, HandleUIGame.instance.i_MaxHP);
    }

    [Fact]
    public void Volumes_are_saved_and_applied_only_on_OptionAccept()
    {
        // Moving the scrollbars changes neither the sources nor the saved values until
        // OptionAccept.
        Run("set MusicVolume 0.3", "set SfxVolume 0.6");
        Assert.Contains("Audio Music: none volume=1.00", Show());
        Assert.Equal(1f, DataGame.instance.get_VolumeMusic());

        string screen = Run("click OptionAccept", "show");
        Assert.Contains("Audio Music: none volume=0.30", screen);
        Assert.Contains("Audio Sfx: none volume=0.60", screen);
        Assert.Equal(0.6f, DataGame.instance.get_VolumeSFX());
    }

    [Fact]
    public void The_control_chosen_with_Accept_decides_whether_the_level_shows_the_joystick()
    {
        // Joystick only marks the choice, and without ControlAccept the level shows no joystick.
        // The colon in the search keeps JoystickSelected from matching.
        Run("click Joystick");
        Assert.Contains("Image JoystickSelected", Show());
        Run("click Play");
        Assert.DoesNotContain("Image Joystick:", Show());

        Run("click Pause", "click PauseMenu", "click Joystick", "click ControlAccept", "click Play");
        Assert.Contains("Image Joystick: Joystick", Show());
    }

    [Fact]
    public void Sound_flips_the_saved_mute_the_icon_and_both_sources_in_menu_and_pause()
    {
        // Sound mutes both sources and saves the mute. PauseSound flips the same saved flag back,
        // and the music then plays the Level1 clip unmuted.
        string muted = Run("click Sound", "show");
        Assert.Contains("Button Sound\nImage SoundOff", muted);
        Assert.Contains("Audio Music: none volume=1.00 mute=True", muted);
        Assert.Contains("Audio Sfx: none volume=1.00 mute=True", muted);
        Assert.True(DataGame.instance.get_SoundMute());

        string paused = Run("click Play", "click Pause", "show");
        Assert.Contains("Button PauseSound\nImage PauseSoundOff", paused);
        string unmuted = Run("click PauseSound", "show");
        Assert.DoesNotContain("Image PauseSoundOff", unmuted);
        Assert.Contains("Audio Music: Level1 volume=1.00 mute=False", unmuted);
        Assert.False(DataGame.instance.get_SoundMute());
    }
}
