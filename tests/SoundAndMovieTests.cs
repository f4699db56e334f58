/*
 * Tests, on the scene that SceneTest builds, the blaster sound lookups, a ship's engine and boost
 * sounds, and the video player. Each test adds its own objects to the scene and drives them by
 * direct calls and by running frames. It then checks the state of the audio sources and the
 * captured log. StartGame runs before Ship in the ship tests, so the frames they run have a
 * FlyingGameController whose boost flag the test can set.
 */
using System;
using System.Linq;
using GameDefines;
using MMT;
using UnityEngine;
using Xunit;

public class SoundAndMovieTests : SceneTest
{
    [Fact]
    public void EveryActorHasABlasterSoundAndItsBonusVariant()
    {
        // Every enum value must have a base sound, and its bonus sound must be that name with
        // "_Bonus" added.
        foreach (EActorSpawnable actor in Enum.GetValues<EActorSpawnable>())
        {
            string sound = SoundDefines.LookupBlasterSounds(actor);
            Assert.NotNull(sound);
            Assert.Equal(sound + "_Bonus", SoundDefines.LookupBonusBlasterSounds(actor));
        }

        // For 99 the bonus lookup returns null and writes a line to the log naming the actor
        // number.
        Assert.Null(SoundDefines.LookupBonusBlasterSounds((EActorSpawnable)99));
        Assert.Contains("Unknown Sound to return for actor: 99", Log);
    }

    VehicleEngineSounds Ship()
    {
        // The boost sounds in the tests below are found as child objects named after these clips.
        SFXTriggerManager.Instance._clips = new[] { "Engine", "ShipBoost_Start", "ShipBoost_Loop", "ShipBoost_Stop" }
            .Select(n => new AudioClip { name = n }).ToArray();
        GameObject ship = new GameObject("Ship");
        _scene.Add(ship);
        VehicleEngineSounds sounds = ship.AddComponent<VehicleEngineSounds>();
        sounds.engineSound = "Engine";
        return sounds;
    }

    static AudioSource Source(VehicleEngineSounds ship, string child)
    {
        // A null result means that sound's child object has not been created yet.
        return ship.transform.FindChild(child).GetComponent<AudioSource>();
    }

    [Fact]
    public void EngineAndBoostSoundsOfThePlayerShip()
    {
        FlyingGameController game = StartGame<FlyingGameController>();
        VehicleEngineSounds ship = Ship();

        ship.BeginEngine();
        AudioSource engine = ship.audio;
        Assert.True(engine.isPlaying);
        Assert.Equal("Engine", engine.clip.name);

        // Boost sounds play for the player ship only.
        game._boostPressed = true;
        Frames(1);
        Assert.Null(Source(ship, "ShipBoost_Start"));

        // Only after this call, with its fifth flag true, does the next frame create and start the
        // boost sounds.
        ship.UpdatePitching(false, false, false, false, true);
        Frames(1);
        AudioSource start = Source(ship, "ShipBoost_Start");
        AudioSource loop = Source(ship, "ShipBoost_Loop");
        Assert.True(start.isPlaying);
        Assert.True(loop.isPlaying);

        // A short boost ends without the stop sound; one of over a second plays it.
        game._boostPressed = false;
        Frames(1);
        Assert.False(loop.isPlaying);
        Assert.False(start.isPlaying);
        Assert.Null(Source(ship, "ShipBoost_Stop"));
        game._boostPressed = true;
        // Boost held for 31 frames is long enough that releasing it plays the stop sound, unlike
        // the one-frame boost above.
        Frames(31);
        game._boostPressed = false;
        Frames(1);
        AudioSource stop = Source(ship, "ShipBoost_Stop");
        Assert.True(stop.isPlaying);

        // A new boost cuts off the stop sound.
        game._boostPressed = true;
        Frames(1);
        Assert.False(stop.isPlaying);

        ship.StopEngine();
        Assert.False(engine.isPlaying);
    }

    [Fact]
    public void EnginePitchMovesAtItsRateTowardTheDirectionsPitch()
    {
        FlyingGameController game = StartGame<FlyingGameController>();
        VehicleEngineSounds ship = Ship();
        ship.BeginEngine();

        // With a one-second step the pitch moves only 0.25 toward its target. With a ten-second
        // step it reaches 1 and stays there.
        Time.deltaTime = 1f;
        ship.UpdatePitching(true, false, false, true, false);
        Assert.Equal(0.25f, ship.audio.pitch, 4);
        Time.deltaTime = 10f;
        ship.UpdatePitching(true, false, false, true, false);
        Assert.Equal(1f, ship.audio.pitch, 4);
        ship.UpdatePitching(true, false, false, false, false);
        Assert.Equal(0.8f, ship.audio.pitch, 4);

        // Boosting bumps the player's pitch, at the boost rate; another ship's does not change.
        game._boostPressed = true;
        // Boost is held, but the fifth flag is false, so the pitch stays at 0.8.
        ship.UpdatePitching(true, false, false, false, false);
        Assert.Equal(0.8f, ship.audio.pitch, 4);
        Time.deltaTime = 1f;
        // With the fifth flag true, one second of boost raises the pitch from 0.8 to 1.3.
        ship.UpdatePitching(true, false, false, false, true);
        Assert.Equal(1.3f, ship.audio.pitch, 4);
    }

    [Fact]
    public void VideoPlayerPlaysMovieAndSoundtrackTogetherAndReportsTheFinish()
    {
        // The flow is started first, because Play takes its audio source from the layout.
        Flow.Start("Video");
        GameObject movieObject = new GameObject("Movie");
        MobileMovieTexture movie = movieObject.AddComponent<MobileMovieTexture>();
        VideoPlayer player = movieObject.AddComponent<VideoPlayer>(p =>
        {
            p._hiDefVideo = "intro_hd.ogv";
            p._loDefVideo = "intro_ld.ogv";
            p._movieSoundtrackName = "intro.ogg";
        });
        int finished = 0;
        // Counts the calls, so the test can check that the finish is reported exactly once.
        player._onFinished = () => finished++;

        player.Play();
        AudioSource audio = Layout.audio;
        Assert.Same(audio, player._pAudio);
        Assert.True(audio.isPlaying);
        Assert.Equal("intro", audio.clip.name);
        Assert.Equal("intro_hd.ogv", movie.Path);
        Assert.Contains("Warning: Cannot read jar:file://", Log);
        // One Update is enough for the unreadable movie to report its finish.
        movieObject.SendMessage("Update");
        Assert.Equal(1, finished);

        player.Play();
        // Stopping before the next Update means no second finish is reported.
        player.Stop();
        movieObject.SendMessage("Update");
        Assert.False(audio.isPlaying);
        Assert.Equal(1, finished);

        // Without the layout's audio nothing plays.
        UnityEngine.Object.DestroyImmediate(audio);
        // Without the layout's audio, Play only logs a warning, and Update reports no finish.
        player.Play();
        movieObject.SendMessage("Update");
        Assert.Contains("Warning: Movie has no access to audio on gui layout object", Log);
        Assert.Equal(1, finished);
    }
}
