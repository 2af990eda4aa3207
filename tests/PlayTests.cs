/*
 * Plays whole matches through Scene's typed input and checks throws, hits, rounds, breakable
 * items, the mom's stress and catches, and both televisions. Each test starts past the countdown
 * with Game, then feeds lines whose leading number counts the steps that the named inputs are
 * held; most Park the mom far off first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

public class PlayTests
{
    /// <summary>
    /// Far-off spot for Park, where the mom stays out of the play.
    /// </summary>
    static readonly Vector3 away = new Vector3(0f, 30f, 0f);

    // Player 1 throws n pillows at player 2, one each cooldown.
    static void Throws(int n) => Play("50", 51 * n - 50 + " Fire1", "15");

    [Fact]
    public void TheTriggerThrowsAPillowAheadAtDefaultSpeed()
    {
        Game();
        // A trigger pressed to 0.5 already throws.
        Play("50", "1 Fire1=0.5");
        var p1 = Find("Player1").transform;
        var pillow = Assert.Single(InPlay("Pillow"));
        // The pillow starts one unit ahead of Player1 along its facing and flies that way at speed
        // 50.
        Near(p1.position + p1.right, pillow.transform.position);
        Near(p1.right * 50f, pillow.GetComponent<Rigidbody2D>().velocity);
        Assert.True(Get<Animator>("Player1").GetBool("Cooldown"));
    }

    [Fact]
    public void ThrowsWaitOutTheCooldown()
    {
        Game();
        Park(away);
        // No pillow is in play, so neither the press right after the countdown nor the 0.1 trigger
        // threw.
        Play("1 Fire1", "50", "1 Fire1=0.1");
        Assert.Empty(InPlay("Pillow"));
        // Holding Fire1 for 100 steps throws twice, on step 1 and step 52 as in Throws, so Player2
        // drops from 5 to 3 lives.
        Play("100 Fire1", "20");
        Assert.Equal(3, Life("Player2"));
        Assert.False(Get<Animator>("Player1").GetBool("Cooldown"));
    }

    [Fact]
    public void APillowHitsTheOpponentNotTheThrower()
    {
        Game();
        Park(away);
        // With no walking, the pillow reaches Player2 within 12 steps, so the two players start on
        // one line.
        Play("50", "1 Fire1", "12");
        Assert.Equal(4, Life("Player2"));
        Assert.Equal(5, Life("Player1"));
        Assert.True(Get<AudioSource>("Player2").isPlaying);
        Assert.Empty(InPlay("Pillow"));
        // The hit leaves one particle object moving at a third of the pillow's speed of 50.
        Assert.Equal(50f / 3f, Assert.Single(InPlay("Particles")).GetComponent<Rigidbody2D>().velocity.magnitude, 3);
    }

    [Fact]
    public void ParticlesVanishAfterTheirDuration()
    {
        Game();
        Park(away);
        // The particles remain 45 steps after the hit check and are gone within 5 more.
        Play("50", "1 Fire1", "12", "45");
        Assert.Single(InPlay("Particles"));
        Play("5");
        Assert.Empty(InPlay("Particles"));
    }

    [Fact]
    public void PillowsThatMeetGoAfterHalfASecond()
    {
        Game();
        Park(away);
        // Both players throw on the same step and walk up; the meeting pillows leave two particle
        // objects while both pillows stay.
        Play("50", "1 Fire1 Fire2", "5 Vertical=1 Vertical2=1");
        Assert.Equal(2, InPlay("Particles").Length);
        // The pillows remain 20 steps on and are gone 5 steps after that.
        Play("20");
        Assert.Equal(2, InPlay("Pillow").Length);
        Play("5");
        Assert.Empty(InPlay("Pillow"));
    }

    [Fact]
    public void AMeleeHitCostsTheOpponentALife()
    {
        Game();
        Park(away);
        // Player2 walks left toward Player1 for 27 steps and settles for 30; Player1's melee then
        // lands within 2 steps.
        Play("27 Horizontal2=-1", "30", "1 Melee1", "2");
        Assert.Equal(4, Life("Player2"));
        Assert.True(Get<AudioSource>("Player2").isPlaying);
        Assert.Single(InPlay("Particles"));
        Play("15");
        Assert.False(Get<PolygonCollider2D>("Player1Melee").enabled);
    }

    [Fact]
    public void ALostRoundScoresForTheOther()
    {
        Game();
        Park(away);
        // Throws(5) holds Fire1 for 51·5−50 = 205 steps, one throw plus four more 51 steps apart,
        // so Player2 goes from 5 lives to 0.
        Throws(5);
        var manager = Get<GameManager>("GameManager");
        Assert.Equal("1", Get<Text>("Score1").text);
        // The next round starts with Player2 at full life on spawn2 of the spawn set picked by
        // manager.i.
        Assert.Equal(2, manager.rounds);
        Assert.Equal(5, Life("Player2"));
        Near(manager.spawns[manager.i].spawn2.position, Find("Player2").transform.position);
    }

    [Fact]
    public void TheThirdWinEndsTheMatchAndRestartLoadsItAnew()
    {
        Game();
        Park(away);
        // Three five-hit rounds give Player1 the three wins that end the match.
        Throws(5);
        Throws(5);
        Throws(5);
        Assert.Equal("3", Get<Text>("Score1").text);
        Assert.StartsWith("Player 1 wins", Get<Text>("WinnerText").text);
        Assert.True(Get<Image>("Winner").enabled);
        Assert.Equal(0f, Time.timeScale);
        Play("1 Restart", "1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Hold L1 + R1", Get<Text>("CountDown").text);
    }

    [Fact]
    public void APillowBreaksAnItemThatTheNextRoundRestores()
    {
        Game();
        Park(new Vector3(-3f, 8f, 0f));
        var vase = Find("Vase");
        // Player1 walks up to y = 6 and faces +x, in line with the vase.
        Line("Player1", 6f, 1);
        Play("50", "1 Fire1", "3");
        Assert.False(vase.activeSelf);
        Assert.True(vase.GetComponent<AudioSource>().isPlaying);
        Assert.NotNull(Find("VaseShard0"));
        Assert.True(Get<ConeCastExample>("Mom").fezMerda);
        // Emptying Player2's life ends the round on the next step, which restores the vase and
        // removes the shards.
        Get<Player2>("Player2").playerLife = 0;
        Play("1");
        Assert.True(vase.activeSelf);
        Assert.Null(Find("VaseShard0"));
    }

    [Fact]
    public void PillowsInViewStressTheMomOneEveryTwoSeconds()
    {
        Game();
        Play("20 Vertical2=1");
        Park(Find("Player1").transform.position + new Vector3(3f, 3f, 0f));
        var mom = Get<ConeCastExample>("Mom");
        Play("50", "100 Fire1");
        // Pillows flying in her view lower stressCount: 3 shows the yellow flip-flop, 2 the
        // orange, 1 the red, and 0 sets fezMerda.
        Assert.Equal(3, mom.stressCount);
        Assert.True(mom.flipFlopYellow.enabled && !mom.flipFlopOrange.enabled);
        Assert.Equal(new Color(1f, 1f, 1f), mom.GetComponent<Renderer>().material.color);
        Play("10 Fire1");
        Assert.Equal(2, mom.stressCount);
        Assert.True(mom.flipFlopOrange.enabled && !mom.flipFlopRed.enabled);
        Play("100 Fire1");
        Assert.True(mom.stressCount == 1 && mom.flipFlopRed.enabled && !mom.fezMerda);
        Play("100 Fire1");
        Assert.True(mom.stressCount == 0 && mom.fezMerda);
    }

    [Fact]
    public void TheMomInAMessCatchesAPlayerAndNobodyScores()
    {
        Game();
        Park(Find("Player1").transform.position + new Vector3(5f, 0f, 0f));
        var mom = Get<ConeCastExample>("Mom");
        Play("50", "1 Fire1", "5");
        // Here one pillow near her drops stress straight to 0 with the red flip-flop and her
        // sound.
        Assert.True(mom.fezMerda && mom.stressCount == 0 && mom.flipFlopRed.enabled);
        Assert.True(mom.GetComponent<AudioSource>().isPlaying);
        Assert.Empty(InPlay("Pillow"));
        var manager = Get<GameManager>("GameManager");
        // Walking Player1 right does not end the round; walking Player2 left does, with no victory
        // for either, and the mom returns to stress 4.
        Play("10 Horizontal=1");
        Assert.Equal(1, manager.rounds);
        Play("9 Horizontal2=-1");
        Assert.Equal(2, manager.rounds);
        Assert.Equal(0, manager.player1Victories + manager.player2Victories);
        Assert.True(!mom.fezMerda && mom.stressCount == 4 && !mom.flipFlopRed.enabled);
    }

    [Fact]
    public void ATvHitSwitchesToAnotherChannel()
    {
        Game();
        Park(away);
        var tv = Get<AudioSource>("TV");
        Assert.True(tv.isPlaying);
        // Player2 walks to y = 3 facing −x so that its Fire2 pillows reach the TV.
        Line("Player2", 3f, -1);
        for (int hit = 0; hit < 6; hit++)
        {
            var left = tv.clip;
            // Each hit plays Static within 16 steps; 26 steps later the TV plays a clip that is
            // neither Static nor the previous one.
            Play("50", "1 Fire2", "16");
            Assert.Equal("Static", tv.clip.name);
            Play("26");
            Assert.True(tv.isPlaying);
            Assert.NotSame(left, tv.clip);
            Assert.NotEqual("Static", tv.clip.name);
        }
    }

    [Fact]
    public void ATvThatKeepsPositionsMutesOneChannelAndPlaysAnother()
    {
        Game();
        Park(away);
        var channels = Get<TelevisionChannelsNew>("TV2").channels;
        Assert.DoesNotContain(channels, c => c.isPlaying);
        Line("Player1", 3f, 1);
        AudioSource left = null;
        for (int hit = 0; hit < 6; hit++)
        {
            Play("50", "1 Fire1", "16");
            Assert.True(Get<AudioSource>("TV2").isPlaying);
            // After a hit, the channel heard before is muted but still playing.
            Assert.True(left == null || left.mute && left.isPlaying);
            Play("26");
            // Once a hit settles, exactly one channel is audible, and it differs from the last.
            var now = Assert.Single(channels, c => c.isPlaying && !c.mute);
            Assert.NotSame(left, now);
            left = now;
        }
        // The clips of the channels left behind end; one chosen again is heard.
        foreach (var c in channels.Where(c => c != left))
        {
            c.Stop();
        }
        Play("50", "1 Fire1", "16", "26");
        Assert.Single(channels, c => c.isPlaying && !c.mute);
    }

    [Fact]
    public void ABulletCostsALifeAndAWallNothing()
    {
        Game();
        foreach (var player in new[] { "Player1", "Player2" })
        {
            var bullet = new GameObject("Bullet") { tag = "PlayerBullet" };
            var wall = new GameObject("Wall") { tag = "Wall" };
            // The wall is sent first and costs nothing; the bullet costs one life and is destroyed
            // after a step.
            Find(player).SendMessage("OnCollisionEnter", new Collision { gameObject = wall });
            Find(player).SendMessage("OnCollisionEnter", new Collision { gameObject = bullet });
            Play("1");
            Assert.Equal(4, Life(player));
            Assert.Null(Find("Bullet"));
            Assert.NotNull(Find("Wall"));
        }
    }
}
