// The Unity player's part, on the stand-in in stubs/UnityEngine: it builds each scene's objects as the scenes'
// Inspector would, and runs one frame for each line of standard input, whose words are the keys held in it.
// A line whose first word is no key is a click on a Menu button: that method, with the second word as argument.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Loads Intro, then runs one frame per input line and prints the scene with its active
    /// objects; the quit flag is checked before ReadLine, so no line is read after QuitGame.
    /// </summary>
    public static void Main()
    {
        Start("Intro");
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
        {
            Play(line);
            // Prefabs are never in Engine.objects, so they are never listed.
            Console.WriteLine(Engine.scene + ": " + string.Join(" | ", Engine.objects.Where(o => o.activeSelf).Select(Describe)));
        }
    }

    /// <summary>
    /// The build list must be in place before Load: it gives OnLevelWasLoaded its index (Intro 0,
    /// Scene1 to Scene4 1 to 4, Menu 5), and Application.LoadLevel rejects names absent from it.
    /// </summary>
    public static void Start(string scene)
    {
        Engine.buildList = new[] { "Intro", "Scene1", "Scene2", "Scene3", "Scene4", "Menu" };
        Engine.build = Build;
        Engine.Load(scene);
    }

    /// <summary>One line of input: a click, if its first word is no key, then one frame.</summary>
    public static void Play(string line)
    {
        // An empty or blank line yields no words: a frame with no keys held and no click.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Enum.IsDefined is case-sensitive, so "w" counts as a click. The click goes to a snapshot
        // of the objects, as the called method may add or remove some; its argument is null for
        // one word, a bool for "true" or "false", else the word itself: "LoadScene Scene1" passes
        // the string.
        if (words.Length > 0 && !Enum.IsDefined(typeof(KeyCode), words[0]))
            foreach (var gameObject in Engine.objects.ToArray())
                gameObject.SendMessage(words[0], words.Length < 2 ? null : bool.TryParse(words[1], out var value) ? value : words[1]);
        // Every key word in the line is held, even a click's argument; since the previous line's
        // keys are kept, a key is newly down only when the line before lacked it.
        Engine.Frame(words.Where(w => Enum.IsDefined(typeof(KeyCode), w)).Select(Enum.Parse<KeyCode>).ToArray());
    }

    static string Describe(GameObject o) =>
        $"{o.name} ({o.transform.position.x:0.##}, {o.transform.position.y:0.##})"
        + (o.GetComponent<Slider>() is Slider bar ? $" value {bar.value}" : "")
        + (o.GetComponent<Player>() is Player player ? $" stage {player.stage}" : "")
        + (o.GetComponent<AudioSource>() is { isPlaying: true } audio ? $" playing {audio.clip.name}" : "")
        + (o.GetComponent<RawImage>()?.texture is MovieTexture { isPlaying: true } movie ? $" showing {movie.name}" : "");

    /// <summary>
    /// Any name but Intro, Scene4 and Menu gets the level layout, which for Scene1 to Scene3
    /// differs only in the destroyer component.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "Intro")
            Screen().AddComponent<PlayVideos>().movie = new MovieTexture { name = "introMovie", audioClip = new AudioClip { name = "introSoundtrack" } };
        else if (scene == "Scene4")
            Screen().AddComponent<VideoController>().movie = new MovieTexture { name = "endingMovie" };
        else if (scene == "Menu")
        {
            var levelManager = new GameObject("Canvas").AddComponent<LevelManager>();
            levelManager.mainMenu = new GameObject("Main menu").transform;
            levelManager.creditos = new GameObject("Credits").transform;
            levelManager.creditos.gameObject.SetActive(false);
        }
        else
        {
            var music = new GameObject("Music");
            music.AddComponent<AudioSource>();
            var audioManager = music.AddComponent<AudioManager>();
            audioManager.level1Music = new AudioClip { name = "level1Music" };
            audioManager.level2Music = new AudioClip { name = "level2Music" };
            audioManager.level3Music = new AudioClip { name = "level3Music" };

            var bar = new GameObject("Score bar").AddComponent<Slider>();
            var player = Box("Player", 0, 0, 1, 1);
            player.AddComponent<Rigidbody2D>().gravityScale = 0;
            var camera = new GameObject("Main Camera");
            var runner = player.AddComponent<Player>();
            runner.cam = camera.AddComponent<Camera>();
            runner.barraPontuacao = bar;
            runner.scoreMaximo = 32;
            camera.transform.position = new Vector3(0, 0, -10);
            camera.AddComponent<CameraRunnerScript>().player = player.transform;
            var spawner = camera.AddComponent<SpawnScript>();
            spawner.player = player;
            // The obstacle is a prefab: it stays out of the scene and gets no frames or
            // collisions, only its instantiated copies do.
            spawner.obj = Box("Obstacle", 0, 0, 1, 1, "obstaculo", prefab: true);

            Box("Top bound", 450, 4, 1000, 1, "endTop");
            Box("Bottom bound", 450, -4, 1000, 1, "endBot");
            var trackPrefab = Box("Track", 0, 0, 1, 10, prefab: true);
            // Instantiate copies components shallowly, so every track piece's obj still refers to
            // this prefab, which is what gets copied next.
            trackPrefab.AddComponent<ChangeScene>().obj = trackPrefab;
            Box("Track", 98, 0, 1, 10).AddComponent<ChangeScene>().obj = trackPrefab;
            var destroyer = Box("Destroyer", 900, 0, 1, 10);
            if (scene == "Scene1") destroyer.AddComponent<Destroyer_8>().barraPontuacao = bar;
            else if (scene == "Scene2") destroyer.AddComponent<Destroyer_16>().barraPontuacao = bar;
            else destroyer.AddComponent<Destroyer_32>().barraPontuacao = bar;
        }
    }

    static GameObject Screen()
    {
        var screen = new GameObject("Screen");
        screen.AddComponent<RawImage>();
        return screen;
    }

    /// <summary>An object with a box collider of that size at (x, y).</summary>
    static GameObject Box(string name, float x, float y, float width, float height, string tag = "Untagged", bool prefab = false)
    {
        // The collider is centred on (x, y): a bound at x 450 of width 1000 spans x -50 to 950.
        var box = new GameObject(name, prefab) { tag = tag };
        box.transform.position = new Vector3(x, y);
        box.AddComponent<Collider2D>().size = new Vector2(width, height);
        return box;
    }
}
