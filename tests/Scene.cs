using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

// Drives the example's own scenes by typed input.
static class Scene
{
    public static void Play(params string[] lines)
    {
        foreach (var line in lines)
        {
            Program.Play(line);
        }
    }

    // From the title through the menu's countdown.
    public static void Game()
    {
        Program.Start(1);
        Play("1 Any", "160 L1 R1");
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static int Life(string player) => player == "Player1" ? Get<Player1>(player).playerLife : Get<Player2>(player).playerLife;

    public static GameObject[] InPlay(string name) => Engine.objects.Where(o => o.name == name + "(Clone)").ToArray();

    // Holds the mom still at a place.
    public static void Park(Vector3 at)
    {
        Get<AI>("Mom").enabled = false;
        Get<NavMeshAgent>("Mom").enabled = false;
        Find("Mom").transform.position = at;
    }

    // Walks a player up to the line y, then turns it to face along x.
    public static void Line(string player, float y, int face)
    {
        var axis = player == "Player1" ? "" : "2";
        Play($"{Math.Round((y - Find(player).transform.position.y) / 0.4f)} Vertical{axis}=1", $"1 Horizontal{axis}={face}");
    }

    public static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f, $"{expected} != {actual}");
}
