/*
 * Drives the game through the example host as a player would. Each test opens a scene, types
 * commands through Host.Command, and checks objects by name, the saved settings and the lines the
 * engine printed. The constructor points PlayerPrefs at a fresh temporary file, resets the static
 * engine and game fields and captures the console. Dispose restores the console and deletes the
 * file.
 */
using System;
using System.IO;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests : IDisposable
{
    /// <summary>
    /// Collects everything printed, such as "ad: winner" or "open ..." lines, for the assertions.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    public GameTests()
    {
        // A new empty file for each test, so no saved level, lock or sound setting carries over
        // from another test.
        PlayerPrefs.path = Path.GetTempFileName();
        // Pause leaves timeScale near zero and mute sets the listener fields; these statics
        // outlive a scene, so each test starts from the normal values.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        AudioListener.pause = false;
        Application.quit = false;
        // Static flags of the game scripts that would otherwise keep the previous test's state.
        Player.isnextclick = false;
        Enemy2.isgetkey = false;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PlayerPrefs.path);
    }

    static void Level(int number)
    {
        PlayerPrefs.SetInt("Levelnumber", number);
        Host.Open("GamePlay");
    }

    static void Run(params string[] commands)
    {
        foreach (string command in commands) Host.Command(command);
    }

    /// <summary>
    /// This engine's Find also returns hidden objects, so a hidden part gives false here rather
    /// than a null reference.
    /// </summary>
    static bool Shown(string name) { return GameObject.Find(name).activeSelf; }

    static string Scene() { return SceneManager.GetActiveScene().name; }

    [Fact]
    public void Loading_opens_the_menu_after_eight_seconds()
    {
        Host.Open("Loading");
        // 7.9 seconds is 237 frames and still shows Loading; 0.2 seconds more brings the total to
        // 8.1 seconds.
        Run("wait 7.9");
        Assert.Equal("Loading", Scene());
        Run("wait 0.2");
        Assert.Equal("MainMenu", Scene());
    }

    [Fact]
    public void Menu_unlocks_the_levels_up_to_the_saved_lock()
    {
        PlayerPrefs.SetInt("Lock", 5);
        PlayerPrefs.SetInt("Levelnumber", 3);
        Host.Open("MainMenu");
        Button[] buttons = GameObject.Find("MainMenu").GetComponent<MainMenu>().lvlbtn;
        Assert.Equal(5, PlayerPrefs.GetInt("Lock"));
        // With Lock 5, buttons[3] stands for level 5 and is open, while buttons[4], level 6, stays
        // locked.
        Assert.True(buttons[3].interactable);
        Assert.False(buttons[4].interactable);

        PlayerPrefs.SetInt("Levelnumber", 7);
        Host.Open("MainMenu");
        // A saved level above the lock raises the lock to 7.
        Assert.Equal(7, PlayerPrefs.GetInt("Lock"));

        PlayerPrefs.SetInt("UNLOCKLEVELS", 1);
        Host.Open("MainMenu");
        Assert.All(GameObject.Find("MainMenu").GetComponent<MainMenu>().lvlbtn, button => Assert.True(button.interactable));
        Assert.True(Shown("playpanel"));
    }

    [Fact]
    public void Sound_button_mutes_then_unmutes_and_the_game_keeps_it()
    {
        Host.Open("MainMenu");
        Run("press Soundbutton");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.True(Shown("soundon"));
        Run("press Soundbutton");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(Shown("soundoff"));

        // The third press mutes again, and the game scene turns the saved mute into a paused
        // listener.
        Run("press Soundbutton");
        Level(1);
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void Menu_panels_and_links_answer()
    {
        Host.Open("MainMenu");
        Run("press OnPlay");
        Assert.True(Shown("levelpanel"));
        Assert.False(Shown("playpanel"));
        Run("press OnLevelBack", "press OnQuiteButton");
        Assert.False(Shown("levelpanel"));
        Assert.True(Shown("quitpanel"));
        Run("press OnNoButton");
        Assert.True(Shown("playpanel"));
        Assert.False(Application.quit);

        Run("press OnRateus", "press OnMoreButton", "press Adbtn");
        string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(3, Array.FindAll(lines, line => line.StartsWith("open https://")).Length);
        // The three link buttons must open three different addresses.
        Assert.Equal(3, new System.Collections.Generic.HashSet<string>(Array.FindAll(lines, line => line.StartsWith("open "))).Count);

        Run("press OnQuiteButton", "press OnYesbutton");
        Assert.True(Application.quit);
    }

    [Fact]
    public void Choosing_a_level_fills_the_bar_then_opens_the_game_after_the_ad()
    {
        Host.Open("MainMenu");
        Slider bar = GameObject.Find("Loadingbar").GetComponent<Slider>();
        Run("press OnLevelSelection 1");
        Assert.Equal(1, PlayerPrefs.GetInt("Levelnumber"));
        Assert.True(Shown("loadingpanel"));
        // Nothing happens before about three seconds; at 3.1 seconds the bar is full, the
        // interstitial has been asked for and GamePlay is running.
        Run("wait 2.9");
        Assert.Equal("MainMenu", Scene());
        Assert.DoesNotContain("ad: interstitial", output.ToString());
        Run("wait 0.2");
        Assert.Equal(1, bar.value);
        Assert.Contains("ad: interstitial", output.ToString());
        Assert.Equal("GamePlay", Scene());
    }

    [Fact]
    public void A_reused_layout_places_its_guards_and_timer()
    {
        // Level 14 shows layout slot 5 and places its guards on the level 8 markers and waypoint
        // areas, with a three-minute clock.
        Level(14);
        Assert.True(Shown("levels[5]"));
        Assert.False(Shown("levels[7]"));
        Assert.Equal("03:00", GameObject.Find("timing").GetComponent<Text>().text);
        GameObject character = GameObject.Find("Character");
        Assert.True(character.GetComponent<Enemy4>().enabled);
        Assert.False(character.GetComponent<Enemy5>().enabled);
        Assert.True(Shown("enemy4"));
        Assert.False(Shown("enemy5"));
        v_AIController guard = GameObject.Find("enemy3").GetComponent<v_AIController>();
        Assert.Equal(GameObject.Find("lvl_8_pos3").transform.position, guard.transform.position);
        Assert.Equal("lvl8waypoint2", guard.pathArea.gameObject.name);
        Assert.Equal("lvl8waypoint1", GameObject.Find("enemy2").GetComponent<v_AIController>().pathArea.gameObject.name);
    }

    [Fact]
    public void The_fail_panel_shows_when_time_runs_out()
    {
        Level(1);
        // The fail panel appears between 121.5 and 122.5 seconds into level 1.
        Run("wait 121.5");
        Assert.False(Shown("levelfailpanel"));
        Run("wait 1");
        Assert.True(Shown("levelfailpanel"));
    }

    [Fact]
    public void Level_one_is_won_through_the_key_and_the_jail()
    {
        Level(1);
        // Three seconds are left when the player walks free: the clock stops for the win.
        Run("wait 117", "touch door_cube", "hit enemy1 100", "hit enemy2 100", "touch jaildoor");
        Assert.Contains("doorcell1: open = True", output.ToString());
        Assert.True(Shown("instruction"));
        Assert.True(Shown("dollar"));
        // Without the key, the jail door stays shut even after both guards are down.
        Assert.DoesNotContain("jaildoor1: open = True", output.ToString());

        Run("touch key", "touch jaildoor", "touch free", "wait 6.6");
        Assert.True(Shown("activekey"));
        Assert.Contains("jaildoor1: open = True", output.ToString());
        Assert.True(Shown("levelcompletepanel"));
        Assert.False(Shown("levelfailpanel"));
        Assert.Equal(2, PlayerPrefs.GetInt("Levelnumber"));
        Assert.Contains("ad: winner", output.ToString());

        Run("press OnNext");
        Assert.True(Shown("levelpanel"));
        Button[] buttons = GameObject.Find("MainMenu").GetComponent<MainMenu>().lvlbtn;
        // Back in the menu only level 2 is open: buttons[0] stands for level 2 and buttons[1] for
        // level 3.
        Assert.True(buttons[0].interactable);
        Assert.False(buttons[1].interactable);
    }

    [Fact]
    public void The_bag_ends_level_two_once_all_four_guards_are_down()
    {
        Level(2);
        // Three guards down are not enough for the bag; the fourth one is.
        Run("hit enemy1 100", "hit enemy2 100", "hit enemy3 100", "touch bag");
        Assert.False(Shown("handbag"));
        Run("hit enemy4 100", "touch bag");
        Assert.True(Shown("handbag"));
        Assert.True(Shown("arrest"));
        Run("wait 10.1");
        Assert.True(Shown("levelcompletepanel"));
        Assert.Equal(3, PlayerPrefs.GetInt("Levelnumber"));
    }

    [Fact]
    public void The_players_death_shows_the_fail_panel_and_the_loss_ad_once_a_guard()
    {
        Level(5);
        // The panel waits between 2.4 and 2.6 seconds after the player's health reaches 0.
        Run("hit Character 100", "wait 2.4");
        Assert.False(Shown("levelfailpanel"));
        Run("wait 0.2");
        Assert.True(Shown("levelfailpanel"));
        Assert.Equal(5, Losses());
        // Later frames of the frozen fail panel start no more fail coroutines.
        Run("wait 400");
        Assert.Equal(5, Losses());
    }

    /// <summary>
    /// Splitting on the text gives one more part than there are matches: two losses give three
    /// parts.
    /// </summary>
    int Losses() { return output.ToString().Split("ad: losser").Length - 1; }

    [Fact]
    public void Pause_resume_and_the_end_buttons()
    {
        Level(1);
        Run("press OnPause");
        Assert.True(Shown("pausepanel"));
        Assert.True(AudioListener.pause);
        // Pausing brings the time scale near zero rather than to exactly 0.
        Assert.True(Time.timeScale < 0.001f);
        Run("press OnResume");
        Assert.False(Shown("pausepanel"));
        Assert.False(AudioListener.pause);
        Assert.Equal(1, Time.timeScale);

        GameObject character = GameObject.Find("Character");
        Run("press OnRestart");
        Assert.Equal("GamePlay", Scene());
        // Restart builds the scene again, so Character is a new object.
        Assert.NotSame(character, GameObject.Find("Character"));
        Run("press OnHome");
        Assert.Equal("Loading", Scene());
        Level(1);
        Run("press OnNext");
        Assert.Equal("MainMenu", Scene());
    }

    [Fact]
    public void Each_dollar_script_adds_health_plus_health_and_25()
    {
        Level(2);
        Run("hit Character 60", "hit enemy1 100", "touch dollar");
        // Enemy1, Enemy3 and Enemy4 all handle the pickup: 40, 105, 235, 495.
        Assert.Equal(495, GameObject.Find("Character").GetComponent<vCharacter>().currentHealth);
        Assert.False(Shown("dollar"));
    }

    [Fact]
    public void The_instructions_type_the_levels_text()
    {
        Level(2);
        AnimatedText instructions = GameObject.Find("instructions").GetComponent<AnimatedText>();
        Run("wait 1");
        // xUnit's StartsWith takes the expected start first, so this checks that the full string
        // begins with the typed text. After 1 second at 0.05 seconds a letter, about 20 letters
        // are typed.
        Assert.StartsWith(instructions.text.text, instructions.strings[1]);
        Assert.NotEqual(instructions.strings[1], instructions.text.text);
        Run("wait 10");
        // After 11 seconds enough letters have been typed to show the whole string.
        Assert.Equal(instructions.strings[1], instructions.text.text);
    }

    [Fact]
    public void The_saved_level_never_passes_twenty()
    {
        Level(20);
        Run("hit enemy1 100", "hit enemy3 100", "hit enemy4 100", "touch bag", "wait 10.1");
        Assert.True(Shown("levelcompletepanel"));
        // Winning level 20 keeps the saved level at 20.
        Assert.Equal(20, PlayerPrefs.GetInt("Levelnumber"));
    }

    [Fact]
    public void Two_win_paths_in_one_scene_advance_the_level_once()
    {
        Level(3);
        // Touching the exit twice in one scene still raises the saved level only from 3 to 4.
        Run("touch free", "touch free", "wait 10.1");
        Assert.True(Shown("levelcompletepanel"));
        Assert.Equal(4, PlayerPrefs.GetInt("Levelnumber"));
    }
}
