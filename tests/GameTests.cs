/*
 * xUnit tests drive Game through Start and Play as Main does and inspect Engine.objects. Each test
 * begins with Game.Start, which rebuilds a scene; Start methods run only inside a frame, so most
 * checks follow an empty Play.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that its tests run one at a time: the stand-in's state is static.
public class GameTests
{
    /// <summary>
    /// Last returns the newest object of the name, such as a freshly instantiated obstacle or track
    /// piece or the Player of a reloaded scene.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.Last(o => o.name == name);

    [Fact]
    public void Intro_plays_the_movie_with_its_soundtrack_until_a_key_loads_the_menu()
    {
        Game.Start("Intro");
        Game.Play("");
        var movie = (MovieTexture)Find("Screen").GetComponent<RawImage>().texture;
        var audio = Find("Screen").GetComponent<AudioSource>();
        Assert.True(movie.isPlaying && audio.isPlaying);
        Assert.Same(movie.audioClip, audio.clip);

        // W is newly held; Menu loads at the end of that frame, while movie still holds the old
        // scene's texture.
        Game.Play("W");
        Assert.False(movie.isPlaying);
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void Menu_buttons_swap_the_credits_quit_and_load_a_scene()
    {
        Game.Start("Menu");
        GameObject mainMenu = Find("Main menu"), credits = Find("Credits");
        Game.Play("Creditos true");
        Assert.Equal((true, false), (credits.activeSelf, mainMenu.activeSelf));
        Game.Play("Creditos false");
        Assert.Equal((false, true), (credits.activeSelf, mainMenu.activeSelf));

        // Play itself ignores Engine.quit, which only Main's loop checks, so the test can go on to
        // load Scene1.
        Game.Play("QuitGame");
        Assert.True(Engine.quit);
        Game.Play("LoadScene Scene1");
        Assert.Equal("Scene1", Engine.scene);
    }

    [Fact]
    public void Each_level_plays_its_music_and_other_indices_leave_it()
    {
        Game.Start("Scene2");
        var music = Find("Music");
        var source = music.GetComponent<AudioSource>();
        Assert.True(source.isPlaying);
        Assert.Equal("level2Music", source.clip.name);

        music.SendMessage("OnLevelWasLoaded", 5);
        Assert.Equal("level2Music", source.clip.name);
    }

    [Fact]
    public void Runner_moves_on_steps_up_stops_at_the_top_and_switches_stage()
    {
        Game.Start("Scene1");
        var player = Find("Player");
        Game.Play("");
        Assert.Equal(0.2f, player.transform.position.x, 3);
        Game.Play("UpArrow");
        Game.Play("");
        Assert.Equal(0.5f, player.transform.position.y);

        // UpArrow stays held; 3.5 is the top. After DownArrow then UpArrow y reads 3, and the next
        // frame restores 3.5.
        for (int i = 0; i < 10; i++) Game.Play("UpArrow");
        Assert.Equal(3.5f, player.transform.position.y);
        Game.Play("DownArrow");
        Game.Play("UpArrow");
        Assert.Equal(3f, player.transform.position.y);
        Game.Play("");
        Assert.Equal(3.5f, player.transform.position.y);

        Game.Start("Scene1");
        var body = Find("Player").GetComponent<Rigidbody2D>();
        var runner = Find("Player").GetComponent<Player>();
        Game.Play("Alpha1");
        Game.Play("UpArrow");
        Game.Play("");
        Assert.Equal((1, 0f), (runner.stage, body.gravityScale));
        Assert.Equal(1.2f, body.velocity.y, 3);
        Game.Play("Alpha2");
        Game.Play("");
        Assert.Equal((2, 1f), (runner.stage, body.gravityScale));
        // With gravityScale 1, each physics step lowers velocity.y by 9.81 × 0.02 = 0.1962.
        Assert.True(body.velocity.y < 0);
    }

    [Fact]
    public void An_obstacle_scores_once_until_the_bar_passes_its_maximum()
    {
        Game.Start("Scene1");
        var bar = Find("Score bar").GetComponent<Slider>();
        // The copy appears at x 0, on the runner; after the first frame the bar holds 1, and at
        // 33, above scoreMaximo 32, it stays.
        Game.Play("");
        Assert.Equal(1, bar.value);
        Assert.False(Find("Obstacle").activeSelf);

        bar.value = 33;
        Game.Play("");
        Assert.Equal(33, bar.value);
    }

    [Fact]
    public void Camera_follows_the_runner_along_x_only()
    {
        Game.Start("Scene1");
        Game.Play("UpArrow");
        Game.Play("");
        var position = Find("Main Camera").transform.position;
        Assert.Equal((Find("Player").transform.position.x, 0f, -10f), (position.x, position.y, position.z));
    }

    [Fact]
    public void Obstacles_appear_once_at_the_spawner_as_the_whole_x_reaches_a_multiple_of_28()
    {
        Game.Start("Scene1");
        int Obstacles() => Engine.objects.Count(o => o.CompareTag("obstaculo"));
        // The two frames end at x 0.2 and 0.4, whole part 0 both times, and yield a single copy.
        Game.Play("");
        Game.Play("");
        Assert.Equal(1, Obstacles());
        Assert.Equal(0f, Find("Obstacle").transform.position.x, 3);

        var player = Find("Player").transform;
        // From 2 the frame ends at 2.2, whole part 2, so no copy; from 27.9 it ends at 28.1, whole
        // part 28, so a second.
        player.position = new Vector3(2, 0);
        Game.Play("");
        Assert.Equal(1, Obstacles());
        player.position = new Vector3(27.9f, 0);
        Game.Play("");
        Assert.Equal(2, Obstacles());
    }

    [Fact]
    public void Touching_the_track_puts_the_next_piece_98_on()
    {
        Game.Start("Scene1");
        // The runner ends at 97.1; 0.9 × 2 < 1 + 1 overlaps the track at 98, so the next piece
        // goes to 196, which Find returns.
        Find("Player").transform.position = new Vector3(96.9f, 0);
        Game.Play("");
        Assert.Equal(196, Find("Track").transform.position.x);
    }

    [Fact]
    public void Destroyers_load_the_next_scene_at_their_threshold_and_restart_their_own_below_it()
    {
        Game.Start("Scene1");
        foreach (var (next, threshold) in new[] { ("Scene2", 32), ("Scene3", 32), ("Scene4", 30) })
        {
            var bar = Find("Score bar").GetComponent<Slider>();
            var scene = Engine.scene;
            // At most 5000 frames per level; the bar is found again each time, since each load
            // rebuilds the objects.
            for (int i = 0; i < 5000 && Engine.scene == scene; i++) Game.Play("");
            Assert.Equal((next, threshold), (Engine.scene, (int)bar.value));
        }

        foreach (var scene in new[] { "Scene1", "Scene2", "Scene3" })
        {
            Game.Start(scene);
            var player = Find("Player");
            // The runner ends at 899.2, inside the destroyer at 900 with a low bar, so the same
            // scene reloads with a new Player.
            player.transform.position = new Vector3(899, 0);
            Game.Play("");
            Assert.Equal(scene, Engine.scene);
            Assert.NotSame(player, Find("Player"));
        }
    }

    [Fact]
    public void The_last_scene_shows_its_movie_without_sound()
    {
        Game.Start("Scene4");
        Game.Play("");
        var screen = Find("Screen");
        Assert.True(((MovieTexture)screen.GetComponent<RawImage>().texture).isPlaying);
        Assert.False(screen.GetComponent<AudioSource>().isPlaying);
    }
}
