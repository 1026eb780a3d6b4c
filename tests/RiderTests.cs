/*
 * Plays the WorldTour scene through Play and checks the rider: pushing, coasting, turning and
 * leaning, the pull of the planet and of zones, loops and launchers, ollies and tricks, bails with
 * their ragdoll and respawn, teleports and quitting. Each test loads the scene afresh, feeds input
 * lines, then reads the logged text, animator parameters, bodies and transforms. Rider and Anim
 * look the rider up on every use, so they follow whichever scene Load put in place.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class RiderTests
{
    static Transform Rider => Host.Find("Rider").transform;
    static Animator Anim => Get<Animator>("Rider");

    // Distance ridden forward, besides the body's own drift, in one more frame with these keys held.
    static float Step(string keys = "")
    {
        // Forward is read before the frame, so a turn during it doesn't change the axis measured
        // along. Velocity is read after the frame, so the subtraction removes that frame's drift.
        Vector3 from = Rider.position, forward = Rider.forward;
        Run(keys);
        return Vector3.Dot(Rider.position - from - Get<Rigidbody>("Rider").velocity * Time.deltaTime, forward);
    }

    [Fact]
    public void RidePushesToTopSpeedCoastsTurnsAndLeans()
    {
        Load("WorldTour");
        Run("touch LoopBegin", "touch Floor");
        string log = Run("300 up");
        Assert.Equal(1, Anim.GetFloat("par_push"));
        Assert.Contains("play Rolling", log);
        // The bounds are four frames of 0.02 s at a speed between 7.45 and 7.54, that is 0.596 to
        // 0.6032 in all.
        Assert.InRange(Step("up") + Step("up") + Step("up") + Step("up"), 4 * 7.45f * 0.02f, 4 * 7.54f * 0.02f);
        // The rider stands on the floor's contact normal, so riding carries it round the floor.
        Assert.Equal(0, (Rider.up - Rider.position.normalized).magnitude, 3);
        // A negative z shows the rider has been carried round the floor, not merely standing on
        // it.
        Assert.True(Rider.position.z < 0);

        Assert.Contains("pause Rolling", Run(""));
        // The second coasting frame rides 0.001 less than the first. At 0.02 s a frame, that is a
        // speed loss of 0.05 per frame.
        Assert.Equal(0.05f * 0.02f, Step() - Step(), 4);

        Run("10 left");
        Assert.Equal(1, Anim.GetFloat("par_tiltL"));
        Assert.True(Rider.forward.x < -0.01f);
        Run("20 right");
        // Turning right clears the left lean rather than keeping both.
        Assert.Equal((0, 1), (Anim.GetFloat("par_tiltL"), Anim.GetFloat("par_tiltR")));
        Assert.True(Rider.forward.x > 0.01f);
        // A lean also turns the bone that the animator finds by the name Spine.
        Assert.NotEqual(Quaternion.identity, Host.Find("Spine").transform.localRotation);
    }

    [Fact]
    public void PullFollowsThePlanetZonesLoopsLaunchersAndAhead()
    {
        Load("WorldTour");
        Rigidbody body = Get<Rigidbody>("Rider");
        // The change in velocity over one empty frame after the given line, so a touch made by the
        // line has taken effect.
        Vector3 Pull(string line)
        {
            Run(line);
            Vector3 v = body.velocity;
            Run("");
            return body.velocity - v;
        }
        // With no zone touched, the pull is straight down at 17.5 per second: 0.35 per 0.02 s
        // frame.
        Assert.Equal(-17.5f * 0.02f, Pull("").y, 4);
        Vector3 oak = Pull("touch OAK");
        // OAK pulls at three quarters strength, 0.2625 per frame, and almost wholly along +x.
        Assert.Equal(0.75f * 17.5f * 0.02f, oak.magnitude, 4);
        Assert.True(oak.x > 0.99f * oak.magnitude);
        Assert.Equal(17.5f * 0.02f, Pull("touch NYC").magnitude, 4);

        Assert.Contains("spawn auflow(Clone)", Run("touch LoopBegin"));
        // Inside a loop there is no pull at all.
        Assert.Equal(0, Pull("").magnitude);
        Run("100 up");
        float before = Step("up");
        Run("touch Ahead");
        // Touching Ahead cuts a frame's forward ride by more than 0.06, a speed loss of over 3.
        Assert.True(Step("up") < before - 3 * 0.02f);
        Assert.Contains("spawn auflow(Clone)", Run("touch LoopEnd"));
        Assert.NotEqual(0, Pull("").magnitude);

        string log = Run("touch Launcher");
        Assert.Contains("spawn aulaunch(Clone)", log);
        Vector3 thrown = Rider.forward * 20.5f + Rider.up * 1.5f;
        // A launcher replaces the velocity with 20.5 forward and 1.5 up, measured in the rider's
        // own frame.
        Assert.Equal(0, (body.velocity - thrown).magnitude, 3);
    }

    [Fact]
    public void OllieTricksLandingAndFallPose()
    {
        Load("WorldTour");
        Rigidbody body = Get<Rigidbody>("Rider");
        // Riding 30 frames, then leaving the floor, makes the next floor touch a landing.
        Run("touch Floor", "30 up", "part Floor");
        Assert.Contains("spawn auland(Clone)", Run("touch Floor"));

        string log = Run("space");
        Assert.Contains("spawn auollie(Clone)", log);
        Assert.Contains("enable Music AudioLowPassFilter", log);
        // An ollie leaves a speed of 9.5, with over 9 of it upward.
        Assert.Equal(9.5f, body.velocity.magnitude, 3);
        Assert.True(body.velocity.y > 9);

        // A trick started in the air and reset before touching down counts as a clean landing. It
        // plays auspecial and auland1 in place of auland, with no crash.
        log = Run("part Floor", "down", "send Rider ResetTrick", "touch Floor");
        Assert.Contains("spawn auspecial(Clone)", log);
        Assert.Contains("spawn auland1(Clone)", log);
        Assert.DoesNotContain("spawn auland(Clone)", log);
        Assert.DoesNotContain("aucrash", log);
        Assert.Equal(1, Anim.GetFloat("par_coast"));

        Run("part Floor");
        // 150 frames off the floor, 3 s at 0.02 s a frame, bring on the fall pose.
        Run(Times(150, ""));
        Assert.Equal(1, Anim.GetFloat("par_fall"));
        Assert.Contains("spawn auflow(Clone)", Run("space"));
    }

    [Fact]
    public void TricksCycleAndALockedLandingBails()
    {
        Load("WorldTour");
        Run("touch Floor", "part Floor");
        // Each trick in the air advances one step through this order, which wraps back to
        // par_trick1. Only par_trick2 also plays auguitar.
        foreach (string trick in new[] { "par_trick1", "par_trick3", "par_trick4", "par_trick2", "par_trick1" })
        {
            string log = Run("down", "", "down");
            Assert.Equal(1, Anim.GetFloat(trick));
            Assert.Equal(1, Count(log, "spawn auspecial(Clone)"));
            Assert.Equal(trick == "par_trick2" ? 1 : 0, Count(log, "spawn auguitar(Clone)"));
            Run("send Rider ResetTrick");
        }
        // This trick is never reset, so the landing that follows bails and turns off the rider's
        // animator.
        Run("down");
        Assert.Contains("spawn aucrash(Clone)", Run("touch Floor"));
        Assert.False(Anim.enabled);
    }

    [Fact]
    public void BailRagdollsThenRespawns()
    {
        Load("WorldTour");
        // Colliders used while riding, checked against two limb colliders that only the ragdoll
        // uses.
        Collider[] riding = new[] { "Rider", "colz2", "colz3", "colz4", "colz5", "colz6", "head", "chest" }
            .Select(n => Get<Collider>(n)).ToArray();
        Collider[] limbs = { Get<Collider>("ArmL"), Get<Collider>("LegR") };
        Run("");
        Assert.False(limbs[0].enabled);

        string log = Run("touch Obstacle", "");
        Assert.Contains("spawn aucrash(Clone)", log);
        Assert.Equal(2, Count(log, "spawn aubail1(Clone)"));
        Assert.Contains("enable Music AudioLowPassFilter", log);
        Assert.False(Anim.enabled);
        // During a bail, the riding colliders and the limb colliders are all enabled together.
        Assert.True(riding.Concat(limbs).All(c => c.enabled));
        Assert.NotEqual(0, Get<Rigidbody>("ArmL").angularVelocity.magnitude);
        Assert.True(Get<AudioSource>("Music").pitch < 1);

        float bailed = At(log, "spawn aucrash(Clone)");
        log = Run(Times(100, ""));
        // At() reads the time at the start of the first matching line. The animator comes back 2
        // to 2.03 s after the crash, next to Respawn1.
        Assert.InRange(At(log, "enable Rider Animator") - bailed, 2, 2.03f);
        Assert.InRange((Rider.position - Host.Find("Respawn1").transform.position).magnitude, 0, 0.2f);
        Assert.Contains("disable Music AudioLowPassFilter", log);
        Assert.True(riding.All(c => c.enabled) && !limbs.Any(c => c.enabled));
    }

    [Fact]
    public void BailSoundsAndLaunchShoutsCycle()
    {
        Load("WorldTour");
        string log = "";
        foreach (string hazard in new[] { "Obstacle", "Water", "ObstacleTrigger", "Obstacle" })
            log += Run("touch " + hazard, "110", "part " + hazard);
        // Each hazard gives two bail sounds with the same number, and the number runs 1, 2, 3,
        // then back to 1. n[6] is the digit after aubail, so aubail2(Clone) gives '2' - '0' = 2.
        Assert.Equal(new[] { 1, 1, 2, 2, 3, 3, 1, 1 }, Spawned(log, "aubail").Select(n => n[6] - '0'));
        Assert.Equal((1, 1), (Count(log, "spawn auwater(Clone)"), Count(log, "spawn splashfx(Clone)")));

        log = "";
        for (int i = 0; i < 6; i++)
            log += Run("touch Launcher", "part Launcher", "touch Launcher", "part Launcher", "40");
        // n[8] is the character after aulaunch. Names with '(' there are the plain
        // aulaunch(Clone), so they are dropped and only the numbered shouts, 1, 1, 2, 2, 1, 1, are
        // kept.
        Assert.Equal(new[] { 1, 1, 2, 2, 1, 1 }, Spawned(log, "aulaunch").Where(n => n[8] != '(').Select(n => n[8] - '0'));
    }

    [Fact]
    public void TeleportFlashesAndMovesToSpawnPoints()
    {
        Load("WorldTour");
        // Picks the first seed in 0 to 19 whose first Random.Range(0, 2) is 1, then reseeds with
        // it, so the next such draw gives 1 again.
        int seed = Enumerable.Range(0, 20).First(s => { UnityEngine.Random.InitState(s); return UnityEngine.Random.Range(0, 2) == 1; });
        UnityEngine.Random.InitState(seed);
        Animator flash = Get<Animator>("TeleFlash");

        Assert.Contains("spawn auturn(Clone)", Run("touch TeleDoor"));
        Assert.Equal(1, flash.GetFloat("par_graph"));
        Assert.Equal(Host.Find("Respawn1").transform.position.z, Rider.position.z, 3);
        Run("send TeleFlash BacktoBegin");
        Assert.Equal(0, flash.GetFloat("par_graph"));

        Run("touch Obstacle", "100");
        Assert.Equal(Host.Find("Respawn2").transform.position.z, Rider.position.z, 3);
        // The respawn takes both Respawn2's place and its up direction.
        Assert.Equal(0, (Rider.up - Host.Find("Respawn2").transform.up).magnitude, 3);
    }

    [Fact]
    public void EscapeQuits()
    {
        Load("WorldTour");
        // The escape line both logs quit and sets Host.quit.
        Assert.Contains("quit", Run("", "escape"));
        Assert.True(Host.quit);
    }
}
