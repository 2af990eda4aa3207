// The scenes, built in code with each field that a script reads set as the inspector would.
// Sprites and sounds are blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;
using UnityEngine.UI;

public static partial class Program
{
    static void Title()
    {
        // Make registers each object with the engine as it is constructed, so nothing more is
        // needed to put it in the scene.
        var title = Make("Title", 0f, 0f);
        title.AddComponent<Text>().text = "Press any key";
        var start = title.AddComponent<AnyKeyStart>();
        start.toDO = new UnityEvent();
        // The listener only asks for Game; the switch happens at the end of the frame in which the
        // event is invoked.
        start.toDO.AddListener(() => SceneManager.LoadScene("Game"));
    }

    static void Game()
    {
        var particles = Make("Particles", 0f, 0f);
        // Prefabs are kept out of play: no script on them runs and Show skips them, while
        // Instantiate can still copy them.
        particles.prefab = true;
        particles.AddComponent<ParticleSystem>().main.duration = 1f;
        particles.AddComponent<Rigidbody2D>();
        particles.AddComponent<AutoDestroyParticles>();
        var pillow = Make("Pillow", 0f, 0f, null, "Pillow");
        pillow.prefab = true;
        pillow.AddComponent<Rigidbody2D>();
        pillow.AddComponent<Collider2D>();
        pillow.AddComponent<Renderer>();
        // The pillow prefab is given the particles prefab, which is why particles is built first.
        pillow.AddComponent<PillowCollision>().particles = particles;

        var manager = Make("GameManager", 0f, 0f).AddComponent<GameManager>();
        var menu = manager.gameObject.AddComponent<MenuBehaviour>();
        menu.countDown = 3;
        menu.leftBumper = Make("LeftBumper", 0f, 0f).AddComponent<Image>();
        menu.rightBumper = Make("RightBumper", 0f, 0f).AddComponent<Image>();
        menu.leftBumberPressedImage = new Sprite { name = "L1 down" };
        menu.rightBumberPressedImage = new Sprite { name = "R1 down" };
        menu.leftBumberUnPressedImage = new Sprite { name = "L1 up" };
        menu.rightBumberUnPressedImage = new Sprite { name = "R1 up" };
        // The countdown text is a child of SubMenu, so hiding SubMenu hides it too.
        menu.subMenu = Make("SubMenu", 0f, 0f);
        menu.countDownText = Make("CountDown", 0f, 0f, menu.subMenu).AddComponent<Text>();
        menu.countDownText.text = "Hold L1 + R1";
        // InGameMenu starts inactive, and with it the scores and flip-flop images made as its
        // children below, until it is activated.
        menu.inGameMenu = Make("InGameMenu", 0f, 0f);
        menu.inGameMenu.SetActive(false);
        // The menu and the manager share the same score Text objects.
        menu.player1Score = manager.player1Score = Make("Score1", 0f, 0f, menu.inGameMenu).AddComponent<Text>();
        menu.player2Score = manager.player2Score = Make("Score2", 0f, 0f, menu.inGameMenu).AddComponent<Text>();
        manager.player1Score.text = manager.player2Score.text = "0";
        menu.flipFlopYellow = Make("FlipFlopYellow", 0f, 0f, menu.inGameMenu).AddComponent<Image>();
        // The orange flip-flop is given only to the cone, not to the menu.
        var flipFlopOrange = Make("FlipFlopOrange", 0f, 0f, menu.inGameMenu).AddComponent<Image>();
        menu.flipFlopRed = Make("FlipFlopRed", 0f, 0f, menu.inGameMenu).AddComponent<Image>();
        manager.winner = Make("Winner", 0f, 0f).AddComponent<Image>();
        // The winner image starts hidden, along with its WinnerText child.
        manager.winner.gameObject.SetActive(false);
        Make("WinnerText", 0f, 0f, manager.winner.gameObject).AddComponent<Text>();
        // Each pair mirrors across x = 0, with a third point on the centre line: SpawnsA gives
        // (-6, 0), (6, 0) and (0, 4), and SpawnsB gives (-6, -3), (6, -3) and (0, -7).
        manager.spawns = new[] { Spawns("SpawnsA", -6f, 0f, 4f), Spawns("SpawnsB", -6f, -3f, -7f) };

        manager.objects = Make("Objects", 0f, 0f);
        manager.brokenObjects = Make("BrokenObjects", 0f, 0f);
        // Each item gets two inactive shards tagged BrokenObject under BrokenObjects, at its own x
        // and half a unit to the right, listed in its breakProps: the Vase at (-3, 6) has shards
        // at (-3, 6) and (-2.5, 6).
        foreach (var (name, x, y) in new[] { ("Vase", -3f, 6f), ("Lamp", 3f, -6f) })
        {
            var item = Solid(name, x, y, manager.objects).AddComponent<ItemBreak>();
            for (int i = 0; i < 2; i++)
            {
                var shard = Solid(name + "Shard" + i, x + i * 0.5f, y, manager.brokenObjects, "BrokenObject");
                shard.SetActive(false);
                item.breakProps.Add(shard);
            }
        }

        // Player1 stands at (-6, 0) facing +x with its melee collider at (-5, 0); Player2 stands
        // at (6, 0) facing -x with its collider at (5, 0). Each player's tag is its name.
        var player1 = Player("Player1", -6f, 1f, pillow);
        player1.AddComponent<Player1>().gameManager = manager;
        // Child 0 is the melee collider, the only child Player makes.
        player1.transform.GetChild(0).gameObject.AddComponent<MeleeCollision1>().particles = particles;
        var player2 = Player("Player2", 6f, -1f, pillow);
        player2.AddComponent<Player2>().gameManager = manager;
        player2.transform.GetChild(0).gameObject.AddComponent<MeleeCollision2>().particles = particles;
        manager.player1 = player1.transform;
        manager.player2 = player2.transform;

        var mom = Solid("Mom", 0f, 4f, null, "Mom");
        manager.mom = mom.transform;
        // The agent walks at 2 units per second.
        mom.AddComponent<NavMeshAgent>().speed = 2f;
        var ai = mom.AddComponent<AI>();
        ai.distance = 0.5f;
        // The waypoints run clockwise round the corners of a 16 by 12 rectangle centred on the
        // origin, starting at the top left.
        ai.wayPoints = new[] { Make("Waypoint1", -8f, 6f).transform, Make("Waypoint2", 8f, 6f).transform, Make("Waypoint3", 8f, -6f).transform, Make("Waypoint4", -8f, -6f).transform };
        var cone = mom.AddComponent<ConeCastExample>();
        cone.radius = 3f;
        cone.depth = 1f;
        cone.angle = 120f;
        cone.gameManager = manager;
        // These flip-flop images are the same objects the menu holds.
        cone.flipFlopRed = menu.flipFlopRed;
        cone.flipFlopOrange = flipFlopOrange;
        cone.flipFlopYellow = menu.flipFlopYellow;

        var tv = Solid("TV", -11f, 3f).AddComponent<TelevisionChannels>();
        tv.channelChange = Clip("Static", 0.5f);
        tv.channels = new List<AudioClip> { Clip("News", 60f), Clip("Cartoons", 60f), Clip("Music", 60f) };
        var tv2 = Solid("TV2", 11f, 3f).AddComponent<TelevisionChannelsNew>();
        tv2.channelChange = Clip("Static", 0.5f);
        // Unlike the first TV, each channel here is its own AudioSource on a child at the TV's
        // spot, which is why Show gathers child sources.
        tv2.channels = new List<AudioSource>();
        foreach (var name in new[] { "Sports", "Weather", "Movies" })
        {
            var channel = Make(name, 11f, 3f, tv2.gameObject).AddComponent<AudioSource>();
            channel.clip = Clip(name, 60f);
            tv2.channels.Add(channel);
        }

        var camera = Make("Camera", 0f, 0f);
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
        // Its reference resolution is left at 0 by 0, which Show prints as ref 0x0.
        camera.AddComponent<PixelPerfectCamera>();
        // Wheel zoom reads the Wheel value typed in a play line, which Input reports as the mouse
        // scroll delta.
        camera.AddComponent<CameraZoom>().mouseWheelZoom = true;
        var follow = camera.AddComponent<CameraBehaviour>();
        follow.Player1 = player1;
        follow.Player2 = player2;
    }

    // A player facing its opponent, with the melee collider just ahead as its child.
    static GameObject Player(string name, float x, float facing, GameObject pillow)
    {
        var player = Solid(name, x, 0f, null, name);
        // Setting right turns the player: facing 1 gives 0 degrees and facing -1 gives 180.
        player.transform.right = new Vector3(facing, 0f, 0f);
        player.AddComponent<Rigidbody2D>();
        var animator = player.AddComponent<Animator>();
        // Each trigger names the method its animation event calls; the Animator here sends that
        // method to this object when the trigger is set.
        animator.events["Ranged"] = "TrowPillow";
        animator.events["Meele"] = "meleeAttack";
        var shoot = player.AddComponent<Shoot>();
        // Shots are built from the pillow prefab's body.
        shoot.bullet2D = pillow.GetComponent<Rigidbody2D>();
        shoot.cooldown = 1f;
        // Player1 reads the inputs Fire1 and Melee1, and any other player reads Fire2 and Melee2;
        // these are the names typed in play lines.
        shoot.trigger = name == "Player1" ? "Fire1" : "Fire2";
        shoot.melee = name == "Player1" ? "Melee1" : "Melee2";
        shoot.isPlayer = true;
        // The melee collider sits one unit ahead along the facing and starts disabled.
        Make(name + "Melee", x + facing, 0f, player).AddComponent<PolygonCollider2D>().enabled = false;
        return player;
    }

    static SpawnPair Spawns(string name, float x, float y, float momY)
    {
        var pair = Make(name, 0f, 0f).AddComponent<SpawnPair>();
        pair.spawn1 = Make(name + "1", x, y, pair.gameObject).transform;
        pair.spawn2 = Make(name + "2", -x, y, pair.gameObject).transform;
        pair.spawn3 = Make(name + "3", 0f, momY, pair.gameObject).transform;
        return pair;
    }

    /// <summary>
    /// At 1000 samples per second the clip length equals the seconds given: Clip("Static", 0.5f)
    /// asks for 500 samples, 0.5 s, and the int cast drops any fraction of a millisecond.
    /// </summary>
    static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);

    static GameObject Make(string name, float x, float y, GameObject parent = null, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        // The position is set before parenting, and SetParent keeps the world position, so x and y
        // are world coordinates even for a child.
        o.transform.position = new Vector3(x, y, 0f);
        // A null parent leaves the object at the root.
        o.transform.SetParent(parent?.transform);
        return o;
    }

    // A thing in the room that is seen, hit and heard.
    static GameObject Solid(string name, float x, float y, GameObject parent = null, string tag = "Untagged")
    {
        var o = Make(name, x, y, parent, tag);
        // Solid things get a collider, a renderer and an audio source, but no scripts.
        o.AddComponent<Collider2D>();
        o.AddComponent<Renderer>();
        o.AddComponent<AudioSource>();
        return o;
    }
}
