/*
 * Plays each feature of the game through Host.Command and checks what follows: which named objects
 * are active, which events were recorded, the loaded scene, the time scale and the stored keys.
 * Open resets the shared static state, points PlayerPrefs at a new empty temporary file and loads
 * the scene, so each test starts from a known scene. Play then goes on in whatever scene the
 * commands have reached. Obj and Shown need exactly one object with the name, and Count matches
 * whole event strings.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game played as the example's host plays it: a scene load with its own PlayerPrefs file,
/// then the host's commands, then what the player would see.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Load only drops objects, so the game's own statics and Time.timeScale are reset here by
    /// hand. GetTempFileName makes an empty file, so every key reads 0.
    /// </summary>
    static void Open(int scene, params string[] commands)
    {
        PlayerPrefs.file = Path.GetTempFileName();
        menucontroler.ismuted = false;
        PLAYERDEATHSOUND.isatacking = false;
        Time.timeScale = 1;
        Engine.quit = false;
        Engine.events.Clear();
        Host.Scenes();
        Engine.Load(scene);
        Play(commands);
    }

    static void Play(params string[] commands)
    {
        foreach (var command in commands) Host.Command(command);
    }

    /// <summary>
    /// Single throws when the name is missing or appears twice, which fails the test at once.
    /// </summary>
    static GameObject Obj(string name) => Engine.objects.Single(o => o.name == name);
    static bool Shown(string name) => Obj(name).activeSelf;
    static int Count(string e) => Engine.events.Count(x => x == e);

    [Fact]
    public void Menu_opens_with_its_boxes_hidden_and_the_banner_then_settings_back_more_and_close()
    {
        Open(0);
        Assert.False(Shown("exitbox"));
        Assert.False(Shown("menubox"));
        Assert.Contains("ad banner", Engine.events);
        Play("click menucontroler.settings", "click menucontroler.back");
        Assert.True(Shown("menubox"));
        Play("click menucontroler.more");
        Assert.True(Shown("help"));
        Assert.False(Shown("menubox"));
        Play("click menucontroler.close");
        Assert.False(Shown("help"));
        Assert.True(Shown("menubox"));
        Assert.Equal(2, Count("sound click"));
    }

    [Fact]
    public void Sound_off_pauses_the_listener_in_the_menu_and_in_a_level_and_on_resumes_it()
    {
        Open(0, "click menucontroler.audioff");
        Assert.True(AudioListener.pause);
        Play("click menucontroler.play", "click leveklselection.level1", "click objective.close");
        Assert.True(AudioListener.pause);
        Play("click gamecontroler.gotmenu", "click menucontroler.audioon");
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void Exit_shows_its_box_and_ad_no_returns_rate_opens_the_store_and_yes_quits()
    {
        Open(0, "click menucontroler.exit");
        Assert.True(Shown("exitbox"));
        Assert.Contains("ad ExitGame", Engine.events);
        Play("click menucontroler.no");
        Assert.False(Shown("exitbox"));
        Assert.True(Shown("menubox"));
        Play("click menucontroler.rate");
        Assert.Contains(Engine.events, e => e.StartsWith("open https://play.google.com/store/apps/details"));
        Play("click menucontroler.yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Play_opens_the_level_select_which_opens_a_level_or_returns_to_the_menu()
    {
        Open(0, "click menucontroler.play");
        Assert.Equal(7, Application.loadedLevel);
        Assert.Contains("ad LevelScreen", Engine.events);
        // Called directly, not clicked, so no frame runs and the loading object and indicator can
        // be checked before the level loads during the six frames of wait 0.1.
        Obj("levelselect").GetComponent<leveklselection>().level4();
        Assert.True(Shown("loading"));
        Assert.Contains("activity indicator Large", Engine.events);
        Play("wait 0.1");
        Assert.Equal("level4", Application.loadedLevelName);
        Open(7, "click leveklselection.gotomenu");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Contains("ad Menu", Engine.events);
        Open(7, "key Escape");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Contains("ad Menu", Engine.events);
    }

    [Fact]
    public void Clearing_a_level_stores_its_key_and_the_level_select_unlocks_only_the_next_level()
    {
        // Three kills empty the level, and the six frames of wait 0.1 give the game time to react
        // and store its key.
        Open(2, "click objective.close", "kill dino", "kill fardino", "kill follower", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("level2"));
        // Load runs Start at once, and the frames after let Update run too before the level
        // objects are checked.
        Engine.Load(7);
        Play("wait 0.1");
        Assert.False(Shown("Level3"));
        Assert.True(Shown("Level2"));
        Assert.True(Shown("Level4"));
    }

    [Fact]
    public void A_level_opens_frozen_on_its_objective_and_close_starts_play()
    {
        Open(3);
        // At timeScale 0, deltaTime is 0, so frames pass but Time.time stays put and nothing
        // scheduled by time comes due until close.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("objectivepanel"));
        Assert.False(Shown("player"));
        Assert.False(Shown("pausebutton"));
        Play("click objective.close");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("objectivepanel"));
        Assert.True(Shown("player"));
        Assert.True(Obj("gamecontroler").GetComponent<gamecontroler>().enabled);
    }

    [Fact]
    public void Kills_count_and_each_pause_shows_its_screen_until_resume_and_gotmenu_opens_the_menu()
    {
        // One kill of three; the six frames of wait 0.1 are expected to show the count 1.
        Open(1, "click objective.close", "kill dino", "wait 0.1");
        Assert.Equal("1", Obj("kills").GetComponent<UnityEngine.UI.Text>().text);
        // Three routes lead to the same pause screen, and each is resumed before the next is
        // tried.
        foreach (var pause in new[] { "key Escape", "click pausebtn.pause", "click gamecontroler.pausebutton" })
        {
            Play(pause);
            Assert.True(Shown("gamepause"));
            Assert.Equal(0, Time.timeScale);
            Play("click gamecontroler.resumegame");
            Assert.False(Shown("gamepause"));
            Assert.Equal(1, Time.timeScale);
        }
        Assert.Contains("ad OnPause", Engine.events);
        Play("click gamecontroler.gotmenu");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Contains("ad Menu", Engine.events);
    }

    [Fact]
    public void A_dino_in_range_runs_at_the_player_and_drains_health_to_game_over_then_retry_and_expert()
    {
        // wait 2 is 120 frames of 1/60 second. The dino began 20 units from the player at the
        // origin and is expected between 6 and 15 by then.
        Open(2, "click objective.close", "wait 2");
        Assert.InRange(Obj("dino").transform.position.z, 6, 15);
        Play("wait 5");
        Assert.InRange(Obj("healthbar").GetComponent<UnityEngine.UI.Slider>().value, 1, 99);
        Play("wait 13");
        Assert.True(Shown("gameover"));
        Assert.Equal(1, Count("ad LevelFailedComplete"));
        // Retry loads index 2 again, which opens frozen on its objective like any level.
        Play("click gamecontroler.retrygame");
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Shown("objectivepanel"));
        Play("click gamecontroler.gotEXPERT");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void With_no_enemy_left_the_clear_screens_show_with_one_ad_and_gotnext_opens_the_next_level()
    {
        Open(5, "click objective.close", "kill dino", "kill fardino", "kill follower", "wait 1");
        Assert.True(Shown("gameclear"));
        Assert.True(Shown("levelcompleted"));
        Assert.Equal(1, Count("ad LevelFailedComplete"));
        Play("click gamecontroler.gotnext");
        Assert.Equal(6, Application.loadedLevel);
    }

    [Fact]
    public void The_navmesh_agent_heads_for_its_target()
    {
        // The follower starts at (30, 0, 0) and the player is moved to (30, 0, 20). About a second
        // of frames is expected to bring it to a z between 3 and 4 with x still 30, which fits
        // straight travel at the agent's default 3.5 units a second.
        Open(1, "click objective.close", "move player 30 0 20", "wait 1");
        var follower = Obj("follower").transform.position;
        Assert.Equal(30, follower.x, 1);
        Assert.InRange(follower.z, 3, 4);
    }

    [Fact]
    public void While_a_dino_attacks_the_blood_is_drawn_and_the_hurt_sound_plays_two_seconds_later()
    {
        // wait 4 is 240 frames; the hurt sound is expected only after 1.5 seconds more.
        Open(1, "click objective.close", "wait 4");
        Assert.Contains("draw blood", Engine.events);
        Assert.DoesNotContain("sound death", Engine.events);
        Play("wait 1.5");
        Assert.Contains("sound death", Engine.events);
    }

    [Fact]
    public void The_story_is_typed_then_the_music_mutes_okay_shows_and_back_opens_the_menu()
    {
        // wait 0.3 is 18 frames, after which nine characters are expected.
        Open(8, "wait 0.3");
        Assert.Equal("You are s", Obj("txtStory").GetComponent<UnityEngine.UI.Text>().text);
        Assert.False(Shown("btnOkay"));
        Play("wait 5");
        Assert.EndsWith("the dangerous Monsters and Aliens!", Obj("txtStory").GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(Obj("music").GetComponent<AudioSource>().mute);
        Assert.True(Shown("btnOkay"));
        // Back is a method of the script class named Type.
        Play("click Type.Back");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Backbuutonscript_back_opens_the_menu_and_play_the_level_select()
    {
        Open(8, "click backbuutonscript.back");
        Assert.Equal(0, Application.loadedLevel);
        Open(8, "click backbuutonscript.play");
        Assert.Equal(7, Application.loadedLevel);
    }

    [Fact]
    public void Escape_in_the_menu_leaves_settings_for_the_menu_box_then_opens_the_exit_box()
    {
        Open(0, "click menucontroler.settings", "key Escape");
        Assert.True(Shown("menubox"));
        Assert.False(Shown("exitbox"));
        Play("key Escape");
        Assert.True(Shown("exitbox"));
        Assert.False(Shown("menubox"));
    }

    [Fact]
    public void Game_over_wins_over_a_clear_in_the_same_frame()
    {
        Open(1, "click objective.close");
        // The static health is set to 0 before the three kills, so the loss holds in the same
        // frames that the level empties.
        dinoaa.health = 0;
        Play("kill dino", "kill fardino", "kill follower", "wait 0.1");
        Assert.True(Shown("gameover"));
        Assert.False(Shown("gameclear"));
        Assert.Equal(0, PlayerPrefs.GetInt("level1"));
    }

    [Fact]
    public void Each_ad_shows_once_a_load_however_many_frames_pass()
    {
        // After Escape the game sits at timeScale 0, so wait 1 plays 60 frames with no time
        // passing. The second Escape after resume must add no OnPause ad, while a retry starts a
        // new load that is allowed one more.
        Open(1, "click objective.close", "key Escape", "wait 1", "click gamecontroler.resumegame", "key Escape");
        Assert.Equal(1, Count("ad OnPause"));
        Play("click gamecontroler.retrygame", "click objective.close", "key Escape");
        Assert.Equal(2, Count("ad OnPause"));
    }

    [Fact]
    public void A_far_dino_waits_until_the_player_comes_within_its_activation_distance()
    {
        // With the player at the origin, the far dino stays at exactly z 60. Once the player moves
        // to z 35, it is 25 units away and is expected to start moving.
        Open(1, "click objective.close", "wait 1");
        Assert.Equal(60, Obj("fardino").transform.position.z);
        Play("move player 0 0 35", "wait 1");
        Assert.True(Obj("fardino").transform.position.z < 59);
    }
}
