// The host's part, which Unity and its editor do for the game: it builds each scene with the game's scripts
// on their objects and their public fields wired, then plays frames while it reads commands from standard
// input, and prints the events and the screen after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Every scene's build action is registered before the first load, since Load looks its index
    /// up among them. The first argument picks the scene, or 0 (the menu) when there is none, and
    /// int.Parse throws on a non-number. The screen is printed once before any command.
    /// </summary>
    public static void Main(string[] args)
    {
        Scenes();
        Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
        Show();
        string line;
        // Engine.quit is tested before reading, so once a script quits, no further line is read.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // A bad command prints a line starting with ? and skips the screen. An exception
            // thrown inside a clicked script method comes wrapped in TargetInvocationException,
            // which the filter lets through, so it ends the program.
            try
            {
                Command(line);
            }
            catch (Exception e) when (e is not TargetInvocationException)
            {
                Console.WriteLine("? " + line + ": " + e.Message);
                continue;
            }
            Show();
        }
    }

    /// <summary>
    /// click SCRIPT.METHOD, key NAME, move OBJECT X Y Z and kill OBJECT play one frame; wait SECONDS plays that long.
    /// </summary>
    public static void Command(string line)
    {
        // Words are split on spaces with empty ones dropped, so a blank line has no first word and
        // throws, which Main reports like any bad command.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        switch (word[0])
        {
            case "click":
                var name = word[1].Split('.');
                // The script is found by its plain class name in the assembly holding
                // gamecontroler. The first object in scene order that carries it is used, inactive
                // objects and disabled scripts included. The method must be public and take no
                // parameters, as it is invoked with none.
                var type = typeof(gamecontroler).Assembly.GetType(name[0]) ?? throw new ArgumentException("no script " + name[0]);
                var script = Engine.objects.Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null) ?? throw new ArgumentException("no " + name[0] + " in this scene");
                (script.GetType().GetMethod(name[1]) ?? throw new ArgumentException("no button " + word[1])).Invoke(script, null);
                break;
            case "key":
                // The next Frame moves the press into the down set and the one after clears it, so
                // GetKeyDown sees it in exactly one frame.
                Engine.Press(Enum.Parse<KeyCode>(word[1]));
                break;
            case "wait":
                // Frames run at a fixed 60 per second: wait 0.1 plays 6, wait 1.5 plays 90, and a
                // zero or negative wait plays none.
                frames = (int)Math.Round(float.Parse(word[1]) * 60);
                break;
            case "move":
                Find(word[1]).transform.position = new Vector3(float.Parse(word[2]), float.Parse(word[3]), float.Parse(word[4]));
                break;
            case "kill":
                // Destroy only queues the object with no delay, so it still takes part in the
                // frame played next and leaves the scene at that frame's end.
                UnityEngine.Object.Destroy(Find(word[1]));
                break;
            default:
                throw new ArgumentException("commands: click, key, wait, move, kill");
        }
        // Stops early if a script quits. A scene load asked for during a frame happens at that
        // frame's end, so the remaining frames of a wait play in the new scene.
        for (; frames > 0 && !Engine.quit; frames--) Engine.Frame();
    }

    static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no " + name + " in this scene");

    // The events of the frames played, then the screen; repeats are counted, not repeated.
    static void Show()
    {
        Print(Engine.events.Select(e => "> " + e));
        Engine.events.Clear();
        Console.WriteLine("scene " + Application.loadedLevel + " " + Application.loadedLevelName + ", timeScale " + Time.timeScale + ", audio paused " + AudioListener.pause);
        // Only active objects are listed. One with any tag (the player and the enemies) adds its
        // position, and a Text or Slider adds its content.
        Print(Engine.objects.Where(o => o.activeSelf).Select(o => o.name + (o.tag != null ? " " + o.transform.position : "")
            + (o.GetComponent<Text>() is Text t ? ": " + t.text : "") + (o.GetComponent<Slider>() is Slider s ? ": " + s.value : "")));
    }

    static void Print(IEnumerable<string> lines)
    {
        // GroupBy keeps each line at its first position, so three equal events print once, with
        // (x3), where the first one was.
        foreach (var line in lines.GroupBy(l => l))
            Console.WriteLine("  " + line.Key + (line.Count() > 1 ? " (x" + line.Count() + ")" : ""));
    }

    public static void Scenes()
    {
        // Each build action runs again on every load, so a reload gets new objects. Indices 1 to 6
        // share one layout.
        Engine.Scene(0, "menu", () =>
        {
            var menu = Add<menucontroler>("menu");
            menu.exitbox = Obj("exitbox");
            menu.menubox = Obj("menubox");
            menu.help = Obj("help", false);
            menu.crash1 = Clip("click", 0.5f);
        });
        for (int i = 1; i <= 6; i++)
            Engine.Scene(i, "level" + i, Level);
        Engine.Scene(7, "levelselect", () =>
        {
            var select = Add<leveklselection>("levelselect");
            select.crash1 = Clip("click", 0.5f);
            select.loading = Obj("loading");
            var locks = select.gameObject.AddComponent<levelselection>();
            // Each public field declared on levelselection itself gets a new active object named
            // after the field, so those names appear on the screen.
            foreach (var field in typeof(levelselection).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                field.SetValue(locks, Obj(field.Name));
        });
        Engine.Scene(8, "story", () =>
        {
            var story = Add<Type>("story");
            story.txtStory = Add<Text>("txtStory");
            story.btnOkay = Obj("btnOkay");
            story.audioSource = Add<AudioSource>("music");
            story.audioSource.clip = Clip("music", 60);
            story.gameObject.AddComponent<backbuutonscript>();
        });
    }

    // The player at the origin before the enemies, so that PLAYERDEATHSOUND runs first in each frame.
    static void Level()
    {
        var player = Obj("player");
        player.tag = "Player";
        var hurt = player.AddComponent<PLAYERDEATHSOUND>();
        hurt.deathsound = Clip("death", 1);
        hurt.blood = new Texture { name = "blood" };
        player.AddComponent<AudioSource>();
        var health = Add<Slider>("healthbar");
        health.value = 100;

        var game = Add<gamecontroler>("gamecontroler");
        game.gameover = Obj("gameover");
        game.gameclear = Obj("gameclear");
        game.gamepause = Obj("gamepause");
        game.targettex = Obj("target");
        game.targettxt = Add<Text>("kills");
        game.playerr = game.player = player;
        game.totlenemy = 3;
        game.ui = Obj("ui");
        game.ui2freak = Obj("ui2freak");
        game.ui3 = Obj("ui3");
        game.freakcontroller = Obj("freakcontroller");

        var goal = Add<objective>("objective");
        goal.player = player;
        goal.des = Obj("objectivepanel");
        goal.actncamra = Obj("actioncamera");
        goal.healthbar = health.gameObject;
        goal.tARGET = game.targettex;
        goal.pausebtn = Add<pausebtn>("pausebutton").gameObject;
        goal.freekcontrl = game.freakcontroller;
        goal.gamply = game;
        Add<scoreandlvlup>("score").lvlcompleted = Obj("levelcompleted");

        // The player starts at the origin, so the dino is 20 units away along z and fardino is 60.
        Dino("dino", 20, player.transform, hurt.blood, health);
        Dino("fardino", 60, player.transform, hurt.blood, health);
        var follower = Enemy("follower", new Vector3(30, 0, 0));
        var chase = follower.AddComponent<navmesh>();
        chase.target = player.transform;
        follower.AddComponent<NavMeshAgent>(); // navmesh.Start fetches it
    }

    static void Dino(string name, float z, Transform player, Texture blood, Slider health)
    {
        // Both player fields of the dino script point at the same player transform, and both dino
        // fields point at this object's own transform.
        var obj = Enemy(name, new Vector3(0, 0, z));
        var dino = obj.AddComponent<dinoaa>();
        dino.attackSound = Clip("roar", 2);
        dino.player = dino.playerForDist = player;
        dino.dino = dino.dinoForDist = obj.transform;
        dino.moveAnim = new AnimationClip { name = "run" };
        dino.attackAnim = new AnimationClip { name = "attack" };
        dino.idleAnim = new AnimationClip { name = "idle" };
        dino.blood = blood;
        dino.healthbar = health;
        dino.damge = 10;
        obj.AddComponent<Animation>();
        obj.AddComponent<Rigidbody>();
        obj.AddComponent<AudioSource>();
    }

    static GameObject Enemy(string name, Vector3 position)
    {
        var obj = Obj(name);
        obj.tag = "enemy";
        obj.transform.position = position;
        return obj;
    }

    static GameObject Obj(string name, bool active = true)
    {
        // The constructor adds the object to Engine.objects, so it joins the scene being built
        // until a load or a Destroy removes it.
        var obj = new GameObject(name);
        obj.SetActive(active);
        return obj;
    }

    static T Add<T>(string name) where T : Component, new() => Obj(name).AddComponent<T>();

    static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };
}
