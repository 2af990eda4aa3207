// The engine's part on the stand-in: builds the scenes in code as the inspector would set them,
// plays typed input frame by frame and prints what the screen and speakers would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;
using UnityEngine.UI;

public static partial class Program
{
    public static void Main(string[] args)
    {
        // With no argument the seed is 0, so runs without one replay the same random choices; an
        // argument that is not a whole number makes int.Parse throw.
        Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        // The first print shows the Title scene as Start left it, before any typed line.
        Console.WriteLine(Show());
        string line;
        // ReadLine gives null at the end of input, which ends the run; each line is one step of
        // play followed by one printout.
        while ((line = Console.ReadLine()) != null)
        {
            Play(line);
            Console.WriteLine(Show());
        }
    }

    public static void Start(int seed)
    {
        // Seeding first means every random draw the scenes make, from the first frame on, comes
        // from this seed.
        UnityEngine.Random.InitState(seed);
        Time.timeScale = 1f;
        Input.held.Clear();
        // Both builders must be registered before any load, because the scene switch looks its
        // builder up by name.
        SceneManager.Register("Title", Title);
        SceneManager.Register("Game", Game);
        // This only marks Title as pending; the frame below builds it at its end, so its scripts
        // first wake on the next frame.
        SceneManager.LoadScene("Title");
        Engine.Frame();
    }

    // "<frames> [Name[=value]]...": those inputs held for that many frames.
    public static void Play(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Inputs are held only for this line, so a line naming none, or a blank line, releases
        // everything.
        Input.held.Clear();
        foreach (var word in words.Skip(1))
        {
            var pair = word.Split('=');
            // A bare name is held at 1, so "5 Fire1 Wheel=-0.5" holds Fire1 at 1 and Wheel at -0.5
            // for five frames. The invariant culture keeps the decimal point fixed whatever the
            // locale, and a name given twice keeps its last value.
            Input.held[pair[0]] = pair.Length > 1 ? float.Parse(pair[1], CultureInfo.InvariantCulture) : 1f;
        }
        // A blank line has no count and runs no frame, though it still clears the inputs.
        for (int i = words.Length > 0 ? int.Parse(words[0]) : 0; i > 0; i--)
        {
            Engine.Frame();
        }
    }

    public static string Show()
    {
        var lines = new List<string> { "scene " + SceneManager.GetActiveScene().name };
        List<string> ui = new List<string>(), play = new List<string>(), items = new List<string>();
        // Hidden objects, children of hidden parents and prefabs are left out; destroyed objects
        // are already gone from the list.
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy && !o.prefab))
        {
            var p = o.transform.position;
            var at = $"({p.x:0.0}, {p.y:0.0})";
            if (o.GetComponent<Text>() is Text text && text.enabled)
            {
                ui.Add('"' + text.text.Replace("\n", " ") + '"');
            }
            if (o.GetComponent<Image>() is Image image && image.enabled)
            {
                ui.Add(o.name + (image.sprite == null ? "" : " " + image.sprite.name));
            }
            // -1 marks an object with neither player script.
            int life = o.GetComponent<Player1>()?.playerLife ?? o.GetComponent<Player2>()?.playerLife ?? -1;
            if (life >= 0)
            {
                var r = o.transform.right;
                lines.Add($"{o.name} {at} facing ({r.x:0.0}, {r.y:0.0}) life {life}");
            }
            if (o.GetComponent<ConeCastExample>() is ConeCastExample mom)
            {
                lines.Add($"{o.name} {at} stress {mom.stressCount}" + (mom.fezMerda ? " in a mess" : ""));
            }
            // Copies of the pillow prefab keep its Pillow tag, so thrown pillows show here, as do
            // particle objects.
            if (o.CompareTag("Pillow") || o.GetComponent<ParticleSystem>() != null)
            {
                play.Add(o.name + " " + at);
            }
            if (o.GetComponent<ItemBreak>() != null || o.CompareTag("BrokenObject"))
            {
                // Whole items carry ItemBreak; their shards are tagged BrokenObject and show only
                // once set active.
                items.Add(o.name + (o.CompareTag("BrokenObject") ? " broken" : " whole"));
            }
            if (o.GetComponent<Camera>() is Camera cam)
            {
                var pixel = o.GetComponent<PixelPerfectCamera>();
                lines.Add($"camera {at} size {cam.orthographicSize:0.0} ref {pixel.refResolutionX}x{pixel.refResolutionY}");
            }
            if (o.GetComponent<TelevisionChannels>() != null || o.GetComponent<TelevisionChannelsNew>() != null)
            {
                // A television's sound may come from child sources, one per channel, and from its
                // own source, so both are gathered.
                var sounds = Enumerable.Range(0, o.transform.childCount).Select(i => o.transform.GetChild(i).GetComponent<AudioSource>()).Append(o.GetComponent<AudioSource>());
                lines.Add(o.name + " plays " + string.Join(", ", sounds.Where(s => s.isPlaying && !s.mute).Select(s => s.clip.name)));
            }
        }
        lines.Add("ui " + string.Join(" | ", ui));
        lines.Add("in play: " + string.Join(", ", play));
        lines.Add("items: " + string.Join(", ", items));
        return string.Join("\n", lines);
    }
}
