/*
 * Plays the WorldTour scene for the parts around the rider: camera, trail, music and pitch, record
 * pickups and milestones, the interview, quality steps, clouds, area and trigger sounds, the ahead
 * marker, the front ray, mesh winding and effect objects. Timings are read from the game time at
 * the start of each log line through At(), and they assume 0.02 s frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class WorldTests
{
    [Fact]
    public void CameraEasesBehindAndAboveLooksAtTheRiderZoomsAndWaitsOutABail()
    {
        Load("WorldTour");
        Transform camera = Host.Find("Camera").transform, rider = Host.Find("Rider").transform;
        Run("");
        // After one frame, the camera sits 2.5 up and 2.5 back in its parent's space. Its forward
        // matches the direction to the rider only to one decimal place.
        Assert.Equal(0, (camera.localPosition - new Vector3(0, 2.5f, -2.5f)).magnitude, 4);
        Assert.Equal(0, (camera.forward - (rider.position - camera.position).normalized).magnitude, 1);

        Assert.Contains("spawn zoomau(Clone)", Run("z"));
        Run("");
        Assert.True(Get<Animator>("Camera").GetBool("zoom"));

        Run("touch Obstacle");
        Vector3 held = camera.localPosition;
        Run("50");
        // After a bail, the camera holds still through 50 frames but moves again within the next
        // 60.
        Assert.Equal(held, camera.localPosition);
        Run("60");
        Assert.NotEqual(held, camera.localPosition);
    }

    [Fact]
    public void CameraAndTrailToggleOnceEachThreeQuartersOfASecond()
    {
        Load("WorldTour");
        TrailRenderer trail = Get<TrailRenderer>("Trail");
        // Holding z for 30 frames (0.6 s) toggles only once, to the thin trail, with width 0.07.
        string log = Run("30 z");
        Assert.Equal(1, Count(log, "spawn zoomau(Clone)"));
        Assert.Equal(0.07f, trail.startWidth);
        log = Run("10 z");
        Assert.Equal(1, Count(log, "spawn zoomau(Clone)"));
        // Ten frames more reach 0.8 s, past 0.75, so one more toggle gives the wide, long trail.
        Assert.Equal((0.35f, 0.55f), (trail.startWidth, trail.time));
    }

    [Fact]
    public void TrailTogglesBetweenThinShortAndWideLong()
    {
        Load("WorldTour");
        TrailRenderer trail = Get<TrailRenderer>("Trail");
        Run("z");
        Assert.Equal((0.07f, 0.25f), (trail.startWidth, trail.time));
        // 40 frames is 0.8 s, enough for the second z to toggle back.
        Run("40", "z");
        Assert.Equal((0.35f, 0.55f), (trail.startWidth, trail.time));
    }

    [Fact]
    public void MusicRotatesThreeTracksAndBendsThePitch()
    {
        Load("WorldTour");
        AudioSource[] music = Host.Find("Music").GetComponentsInChildren<AudioSource>();
        Run("");
        // Tracks play in turn, 0, 1, 2 and back to 0. Each is moved to 1.05 s before its end, and
        // after 5 frames the next one has started within its first 0.1 s.
        foreach (int next in new[] { 1, 2, 0 })
        {
            AudioSource playing = music.Single(s => s.isPlaying);
            playing.time = playing.clip.length - 1.05f;
            Run("5");
            Assert.Equal(music[next], music.Single(s => s.isPlaying));
            Assert.InRange(music[next].time, 0, 0.1f);
        }

        Assert.Contains("enable Music AudioLowPassFilter", Run("send Music Decrease", "9"));
        // Decrease lowers the pitch by 0.005 a frame: 9 frames give 1 - 0.045 = 0.955.
        Assert.Equal(1 - 9 * 0.005f, music[0].pitch, 3);
        Assert.Contains("disable Music AudioLowPassFilter", Run("send Music Increase", "9"));
        // Increase stops at 1.01 rather than rising past it.
        Assert.Equal(1.01f, music[0].pitch, 3);
        Assert.Contains("enable Music AudioLowPassFilter", Run("send Music Decrease2", "9"));
        Assert.Contains("disable Music AudioLowPassFilter", Run("send Music Increase2"));
    }

    [Fact]
    public void PitchStaysWithinItsLimits()
    {
        Load("WorldTour");
        Run("");
        AudioSource track = Get<AudioSource>("Music");
        // Only the first frame gets the message line; the rest are empty frames. The pitch is
        // recorded after each one.
        float[] Pitches(string line, int frames) => Enumerable.Range(0, frames).Select(_ => { Run(line); line = ""; return track.pitch; }).ToArray();

        float[] dip = Pitches("send Music Decrease", 100);
        Assert.Equal(0.925f, dip.Min(), 3);
        Assert.True(dip.Max() <= 1.01f);
        Assert.Equal(1.01f, Pitches("send Music Increase", 20).Last(), 3);
        float[] bail = Pitches("send Music Decrease2", 500);
        // Decrease2 carries the pitch below zero, down to -0.925, where Decrease stops at 0.925.
        Assert.Equal(-0.925f, bail.Min(), 3);
        Assert.True(bail.Max() <= 1.01f);
    }

    [Fact]
    public void RecordsCountOnceAndResumeTheInterviewAtFive()
    {
        Load("WorldTour");
        string log = Run("touch Record", "touch Record");
        // Each record touch gives its effect, its sound and a destroy of Record, and the counter
        // counts them.
        Assert.Equal((2, 2, 2), (Count(log, "spawn recordfx(Clone)"), Count(log, "spawn recordsound(Clone)"), Count(log, "destroy Record")));
        Assert.Equal("2", Get<Text>("Counter").text);

        log = Run(Times(3, "touch Record").Concat(Times(1100, "")).ToArray());
        // The interview is paused before the milestone sound plays, and it is playing again by the
        // end of the 1100 frames.
        Assert.InRange(log.IndexOf("pause Interview"), 0, log.IndexOf("spawn milestonesound(Clone)"));
        Assert.True(Get<AudioSource>("Dialogue").isPlaying);
        Assert.Equal("5", Get<Text>("Counter").text);
    }

    [Fact]
    public void MilestonesWaitForUnHaltFireOnceAndStopAtFifty()
    {
        Load("WorldTour");
        Text counter = Get<Text>("Counter");
        string log = Run(Times(5, "touch Record").Append("10").ToArray());
        Assert.Equal(0, Count(log, "spawn milestonesound(Clone)"));
        log = Run("send Counter UnHalt", "send Counter UnHalt");
        // A milestone waits for UnHalt, and two UnHalts still give only one.
        Assert.Equal(1, Count(log, "spawn milestonesound(Clone)"));

        log = Run(Times(5, "touch Record"));
        Assert.Equal(1, Count(log, "spawn milestonesound(Clone)"));
        // Records 11 to 50 give no milestone, and the counter stays white.
        Assert.Equal(0, Count(Run(Times(40, "touch Record")), "spawn milestonesound(Clone)"));
        Assert.Equal(Color.white, counter.color);

        log = Run("send Counter UnHalt", "touch Record", "");
        Assert.Equal(1, Count(log, "spawn milestonesound(Clone)"));
        Assert.Equal(Color.yellow, counter.color);
        Assert.True(Get<AudioSource>("Dialogue").time >= 156);
        Assert.DoesNotContain("Counter: 51", log);
        // The counter stops at 50: the touch after it neither logs 51 nor changes the text.
        Assert.Equal("50", counter.text);
    }

    [Fact]
    public void InterviewStartsFollowsPausesResumesAndEnds()
    {
        Load("WorldTour");
        Text subtitle = Get<Text>("Dialogue");
        AudioSource interview = Get<AudioSource>("Dialogue");
        Animator icons = Get<Animator>("Icons");
        string log = Run("100");
        // With the other tests' 0.02 s frames, the interview starts at 1.76 s.
        Assert.Equal(1.76f, At(log, "play Interview"), 2);
        Assert.StartsWith("To make a city", subtitle.text);

        log = Run(Times(1000, ""));
        Assert.Contains("spawn pausesound(Clone)", log);
        Assert.False(interview.isPlaying);
        Assert.Equal(1, icons.GetFloat("Pause"));
        Assert.Equal("...the speed is what makes the city the city.", subtitle.text);

        Run("send Dialogue ContinueInterview");
        Assert.True(interview.isPlaying);
        Assert.Equal(0, icons.GetFloat("Pause"));
        log = Run(Times(800, ""));
        Assert.Equal(1, Count(log, "pause Interview"));
        // Resumed, it pauses once more and stops between 34.2 and 34.7 s into the clip.
        Assert.InRange(interview.time, 34.2f, 34.7f);

        log = Run("send Dialogue Conclusion", "send Dialogue ContinueInterview") + Run(Times(1100, ""));
        // The first line that sets the subtitle to empty text.
        float end = At(log, "text Dialogue: ");
        // At() takes the first play Interview in this log, the one after ContinueInterview. The
        // subtitle clears 17 to 17.05 s after it, and the end transition and the credits load
        // follow.
        Assert.InRange(end - At(log, "play Interview"), 17, 17.05f);
        Assert.InRange(At(log, "show EndTransition") - end, 2.25f, 2.3f);
        Assert.InRange(At(log, "load S3_Credits") - At(log, "show EndTransition"), 1.75f, 1.8f);
        Assert.Contains("hide Icon1", log);
        Assert.Contains("disable Icons Animator", log);
        Assert.Equal("S3_Credits", Host.scene);
    }

    [Fact]
    public void QualityStepsUpAndDown()
    {
        Load("WorldTour");
        QualitySettings.SetQualityLevel(2);
        Run("");
        Scr_QualitySettings quality = Get<Scr_QualitySettings>("Quality");
        Assert.Equal("Medium", quality.qualityString);
        Run("=");
        Assert.Equal("High", quality.qualityString);
        // Two steps down from High reach Low.
        Run("-", "", "-");
        Assert.Equal("Low", quality.qualityString);
    }

    [Fact]
    public void CloudPairsComeEveryInterval()
    {
        Load("WorldTour");
        string log = Run(Times(600, ""));
        // The first Cloud1 comes at about 1.75 s. In 12 s, six Cloud2 spawn, and each Cloud1 is
        // destroyed 8.15 to 8.2 s after its spawn.
        Assert.Equal(1.75f, At(log, "spawn Cloud1(Clone)"), 1);
        Assert.Equal(6, Count(log, "spawn Cloud2(Clone)"));
        Assert.InRange(At(log, "destroy Cloud1(Clone)") - At(log, "spawn Cloud1(Clone)"), 8.15f, 8.2f);
        Assert.Equal(Count(log, "destroy Cloud1(Clone)"), Count(log, "destroy Cloud2(Clone)"));
    }

    [Fact]
    public void AreaSoundPlaysWhileInside()
    {
        Load("WorldTour");
        AudioSource crowd = Get<AudioSource>("AreaSound");
        Run("touch AreaSound");
        Assert.True(crowd.isPlaying);
        // One frame inside puts the crowd sound 0.02 s in.
        Assert.Equal(0.02f, crowd.time, 3);
        Run("50", "part AreaSound");
        Assert.False(crowd.isPlaying);
    }

    [Fact]
    public void TriggerSoundKeepsQuietAfterTheLastExit()
    {
        Load("WorldTour");
        string[] Visit(int frames) => new[] { "touch TriggerSound", "part TriggerSound" }.Concat(Times(frames, "")).ToArray();
        Assert.Equal(1, Count(Run(Visit(100)), "play Horn"));
        // The second visit comes 100 frames (2 s) after the first exit, and no horn plays. After
        // 15050 quiet frames, about 301 s, the horn plays again.
        Assert.Equal(0, Count(Run(Visit(15050)), "play Horn"));
        Assert.Equal(1, Count(Run(Visit(0)), "play Horn"));
    }

    [Fact]
    public void AheadGoesWhenThePlayerEntersOrOnAheadDestroy()
    {
        Load("WorldTour");
        Assert.Contains("destroy Ahead", Run("touch Ahead"));
        // Load again so that the second check starts with Ahead present.
        Load("WorldTour");
        Assert.Contains("destroy Ahead", Run("send Ahead AheadDestroy"));
    }

    [Fact]
    public void FrontRayMarksSafetyWhenTurnedToIt()
    {
        Load("WorldTour");
        Assert.Empty(Spawned(Run("10"), "test"));
        // Ten frames ahead mark nothing; 55 frames turning left aim the ray at Safety.
        Assert.NotEmpty(Spawned(Run("55 left"), "test"));
        Vector3 mark = Host.Find("test(Clone)").transform.position;
        Assert.Equal(1.5f, (mark - Host.Find("Safety").transform.position).magnitude, 3);
    }

    [Fact]
    public void MeshWindingIsReversed()
    {
        Load("WorldTour");
        Run("");
        // Reversing the whole index list flips each triangle's winding: 0,1,2,0,2,3 read backward
        // gives 3,2,0,2,1,0.
        Assert.Equal(new[] { 3, 2, 0, 2, 1, 0 }, Get<MeshFilter>("Dome").mesh.triangles);
    }

    [Fact]
    public void EffectObjectsRemoveThemselvesAndPlay()
    {
        Load("WorldTour");
        Run("touch Water");
        // The water touch spawns splashfx(Clone); the Destroy message then removes it.
        Assert.Contains("destroy splashfx(Clone)", Run("send splashfx(Clone) Destroy"));
        Assert.Contains("play EnterSound", Run("send EnterGraphic Sound"));
        Assert.Contains("destroy EnterGraphic", Run("send EnterGraphic DestroyEnter"));
    }
}
