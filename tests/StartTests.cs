/*
 * Covers the title and menu and the first moments of play. The tests check that any key loads the
 * game, and that a held-bumper countdown switches on the players, the mom and shooting. They also
 * check movement and facing, the mom's waypoint walk, and the camera's follow and pixel zoom. Each
 * test starts through Program.Start(1), directly or via Game.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;
using UnityEngine.UI;
using Xunit;
using static Scene;

public class StartTests
{
    [Fact]
    public void AnyKeyLoadsTheGame()
    {
        Program.Start(1);
        // Idle steps stay on the title, and any input such as Jump loads Game.
        Play("5");
        Assert.Equal("Title", SceneManager.GetActiveScene().name);
        Play("1 Jump");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BothBumpersHeldCountDownAndStartTheGame()
    {
        Program.Start(1);
        // Holding only R1 shows its bumper pressed while L1's stays up.
        Play("1 Any", "1 R1");
        Assert.Equal("R1 down", Get<Image>("RightBumper").sprite.name);
        Assert.Equal("L1 up", Get<Image>("LeftBumper").sprite.name);
        // After 60 of the 160 held steps, the countdown reads 2 and play is still off.
        Play("60 L1 R1");
        Assert.Equal("2", Get<Text>("CountDown").text);
        Assert.False(Get<Player1>("Player1").enabled);
        // 100 more steps, 160 in all as in Game, hide the bumpers, destroy SubMenu and switch play
        // on.
        Play("100 L1 R1");
        Assert.False(Get<Image>("LeftBumper").enabled || Get<Image>("RightBumper").enabled);
        Assert.Null(Find("SubMenu"));
        Assert.NotNull(Find("InGameMenu"));
        Assert.True(Get<Player1>("Player1").enabled && Get<Player2>("Player2").enabled && Get<AI>("Mom").enabled);
        Assert.True(Get<Shoot>("Player1").enabled && Get<Shoot>("Player2").enabled);
    }

    [Fact]
    public void LettingGoResetsTheCountDown()
    {
        Program.Start(1);
        // One released step resets the text and count, so another 100 held steps fall short of
        // 160.
        Play("1 Any", "100 L1 R1", "1");
        Assert.Equal("Hold L1 + R1", Get<Text>("CountDown").text);
        Assert.Equal("L1 up", Get<Image>("LeftBumper").sprite.name);
        Play("100 L1 R1");
        Assert.NotNull(Find("SubMenu"));
    }

    [Fact]
    public void PlayersMoveOnTheirAxesAndFaceTheirWay()
    {
        Game();
        Transform p1 = Find("Player1").transform, p2 = Find("Player2").transform;
        Vector3 from1 = p1.position, from2 = p2.position;
        // The axis (−0.5, 1) times 20 gives velocity (−10, 20), and the player faces (−0.5,
        // 1)/√1.25 ≈ (−0.447, 0.894).
        Play("11 Horizontal=-0.5 Vertical=1");
        Near(new Vector3(-10f, 20f, 0f), Get<Rigidbody2D>("Player1").velocity);
        Near(from1 + new Vector3(-2f, 4f, 0f), p1.position);
        Near(new Vector3(-0.447f, 0.894f, 0f), p1.right);
        Near(from2, p2.position);
        // A 0.05 push moves Player2 0.02 along +x yet leaves it facing −x.
        Play("2 Horizontal2=0.05");
        Near(from2 + new Vector3(0.02f, 0f, 0f), p2.position);
        Near(new Vector3(-1f, 0f, 0f), p2.right);
    }

    [Fact]
    public void TheMomWalksToARandomWaypointThenPicksAnother()
    {
        Game();
        var ai = Get<AI>("Mom");
        var first = ai.wayPoints[ai.i].position;
        Assert.Equal(first, Get<NavMeshAgent>("Mom").destination);
        // The step count divides the gap beyond ai.distance by 0.04; for example, 4 units off with
        // ai.distance 1 gives 3/0.04+1 = 76 steps.
        Play((int)((Vector3.Distance(Find("Mom").transform.position, first) - ai.distance) / 0.04f) + 1 + "");
        Assert.InRange(Vector3.Distance(Find("Mom").transform.position, first), 0.45f, ai.distance);
        // ai._i keeps the reached waypoint; one step later the agent heads to the newly picked
        // ai.i.
        Assert.Equal(first, ai.wayPoints[ai._i].position);
        Play("1");
        Assert.Equal(ai.wayPoints[ai.i].position, Get<NavMeshAgent>("Mom").destination);
    }

    [Fact]
    public void TheCameraFollowsThePlayers()
    {
        Game();
        Play("20 Horizontal=-1 Vertical=1");
        Vector3 a = Find("Player1").transform.position, b = Find("Player2").transform.position;
        // The camera sits at the players' midpoint at z = −10, with an orthographic size of half
        // their distance.
        Near(new Vector3((a.x + b.x) / 2f, (a.y + b.y) / 2f, -10f), Find("Camera").transform.position);
        Assert.Equal(Vector3.Distance(a, b) / 2f, Get<Camera>("Camera").orthographicSize, 3);
        Play("40 Horizontal=1");
        // Drawn closer, the size stays between 5 and 5.5.
        Assert.InRange(Get<Camera>("Camera").orthographicSize, 5f, 5.5f);
    }

    [Fact]
    public void TheWheelStepsThePixelZoomWithinOneToFive()
    {
        Game();
        var pixel = Get<PixelPerfectCamera>("Camera");
        // The reference resolution is 192×108 times a zoom from 1 to 5: wheel down doubles it,
        // nine more stop at 960, and nine wheel up return it to 192×108.
        Assert.Equal((192, 108), (pixel.refResolutionX, pixel.refResolutionY));
        Play("1 Wheel=-1");
        Assert.Equal((384, 216), (pixel.refResolutionX, pixel.refResolutionY));
        Play("9 Wheel=-1");
        Assert.Equal(960, pixel.refResolutionX);
        Play("9 Wheel=1");
        Assert.Equal((192, 108), (pixel.refResolutionX, pixel.refResolutionY));
    }
}
