/*
 * Runs each script of src/ against the stub engine and checks what it does to the scene. Every
 * test starts from an empty scene and builds its objects with Thing or GameObject. It then drives
 * Engine with frames, key presses and trigger entries and exits. It asserts on positions,
 * rotations, loaded levels, component state and the text printed to the console.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of shared/JOBS.md, run through the scripts as the engine joins them.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Collects every line that the engine and the scripts print during one test.
    /// </summary>
    readonly StringWriter printed = new StringWriter();

    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts with an empty scene at time 0
    /// and with its own printed text.
    /// </summary>
    public JobTests()
    {
        Engine.Reset();
        Console.SetOut(printed);
    }

    static GameObject Thing(string name, params Type[] components)
    {
        GameObject thing = new GameObject(name);
        foreach (Type type in components)
        {
            thing.AddComponent(type);
        }
        return thing;
    }

    static void Near(float x, float y, float z, Vector3 actual)
    {
        Assert.Equal(x, actual.x, 3);
        Assert.Equal(y, actual.y, 3);
        Assert.Equal(z, actual.z, 3);
    }

    /// <summary>
    /// A turn of d degrees about y alone is (0, sin d/2, 0, cos d/2), so 50 degrees needs y ≈
    /// 0.4226 and w ≈ 0.9063, with x and z exactly 0.
    /// </summary>
    static void Heading(double degrees, Quaternion rotation)
    {
        Assert.Equal(0, rotation.x);
        Assert.Equal(0, rotation.z);
        Assert.Equal(Math.Sin(degrees * Math.PI / 360), rotation.y, 4);
        Assert.Equal(Math.Cos(degrees * Math.PI / 360), rotation.w, 4);
    }

    [Theory]
    [InlineData(typeof(CoinScoreLevelOne), 20, "Livello-2.Completato")]
    [InlineData(typeof(CoinScoreLevelTwo), 116, "Livello-3.Completato")]
    [InlineData(typeof(CoinScoreLevelThree), 35, "Livello-4.Completato")]
    [InlineData(typeof(CoinCounter), 30, "Livello-5.Completato")]
    [InlineData(typeof(CoinCollector), 48, "Game-completed")]
    public void CoinsScoreTwoEachAndTheLastLoadsTheLevel(Type script, int coins, string level)
    {
        GameObject car = Thing("Car", typeof(Collider));
        script.GetField("coinSound").SetValue(car.AddComponent(script), new AudioClip { name = "coinSound" });
        Collider body = car.GetComponent<Collider>();
        // Thing gave the car only a Collider, so the AudioSource read here must come from the
        // script's [RequireComponent]; Start has to set its volume back to 1.
        car.audio.volume = 0;
        Engine.Frame(0);
        Assert.Equal(1, car.audio.volume);
        GameObject rock = Thing("Rock", typeof(Collider));
        // The rock is untagged, so its entering must score nothing.
        Engine.Enter(rock.GetComponent<Collider>(), body);
        for (int coin = 1; coin <= coins; coin++)
        {
            Assert.Null(Application.loadedLevelName);
            // Each coin must be gone after one frame, and no level loads before the last coin,
            // which is the 20th for CoinScoreLevelOne.
            GameObject thing = new GameObject("Coin") { tag = "coin" };
            Engine.Enter(thing.AddComponent<Collider>(), body);
            Engine.Frame(0.02f);
            Assert.DoesNotContain(thing, Engine.Objects);
        }
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Contains(rock, Engine.Objects);
        // The last coin's sound is printed just before a score of twice the coins, which is 40 for
        // CoinScoreLevelOne.
        Assert.Contains("Car plays coinSound\nScore is now " + coins * 2 + "\n", printed.ToString());
    }

    [Theory]
    [InlineData(typeof(DelayedLevelLoader), 5, "Livello-5")]
    [InlineData(typeof(LevelTwoLoader), 5, "Livello-2")]
    [InlineData(typeof(LevelThreeLoader), 5, "Livello-3")]
    [InlineData(typeof(LevelFourLoader), 5, "Livello-4")]
    [InlineData(typeof(SixthLevelLoader), 5, "Livello-6")]
    [InlineData(typeof(SplashLoader), 13, "Splash")]
    public void LoadersLoadTheirLevelAfterTheDelay(Type script, int delay, string level)
    {
        // Frame(0) runs Start at time 0. With a delay of 5, nothing is loaded at 4.9 s and the
        // level is loaded by 5.1 s.
        Thing("Loader", script);
        Engine.Frame(0);
        Engine.Frame(delay - 0.1f);
        Assert.Null(Application.loadedLevelName);
        Engine.Frame(0.2f);
        Assert.Equal(level, Application.loadedLevelName);
    }

    [Theory]
    [InlineData(typeof(KeyRespawn), 878.3f, 95.58f, 872.9f)]
    [InlineData(typeof(AltKeyRespawn), 880.13f, 113.19f, 870.73f)]
    [InlineData(typeof(RespawnAtPointA), 800.7f, 102.4f, 637.5f)]
    [InlineData(typeof(RespawnAtPointB), 936.42f, 107.92f, 810.71f)]
    [InlineData(typeof(RespawnAtPointC), 878.3f, 97.3f, 872.9f)]
    [InlineData(typeof(RespawnAtPointD), 878.3f, 97.3f, 872.9f)]
    public void RKeyPutsTheCarAtItsPointAtRest(Type script, float x, float y, float z)
    {
        GameObject car = Thing("Car", typeof(Rigidbody), script);
        Rigidbody body = car.GetComponent<Rigidbody>();
        // The car starts tilted 20 degrees about x and moving, so the test shows that r keeps only
        // heading 50 and stops the body, while t changes nothing.
        car.transform.position = new Vector3(1, 2, 3);
        car.transform.rotation = Quaternion.Euler(20, 50, 0);
        body.velocity = body.angularVelocity = new Vector3(4, 5, 6);
        body.drag = 10;
        Engine.Press("t");
        Engine.Frame(0.02f);
        Assert.Equal(new Vector3(1, 2, 3), car.transform.position);
        Assert.Equal(10, body.drag);
        Engine.Press("r");
        Engine.Frame(0.02f);
        Assert.Equal(new Vector3(x, y, z), car.transform.position);
        Heading(50, car.transform.rotation);
        Assert.Equal(Vector3.zero, body.velocity);
        Assert.Equal(Vector3.zero, body.angularVelocity);
        Assert.Equal(0, body.drag);
    }

    [Theory]
    [InlineData(typeof(PickupZone), 878.3f, 95.58f, 872.9f, 139.7597)]
    [InlineData(typeof(StartZoneTrigger), 800.7f, 102.4f, 637.5f, 319.6655)]
    [InlineData(typeof(MidZoneTrigger), 936.42f, 107.92f, 810.71f, 139.7597)]
    [InlineData(typeof(ZoneThreeTrigger), 878.3f, 95.32f, 872.9f, 137.9328)]
    [InlineData(typeof(ZoneFourTrigger), 765.6f, 94.5f, 1006.1f, 139.7597)]
    [InlineData(typeof(TeleportTrigger), 880.13f, 113.19f, 870.73f, 139.7597)]
    public void ZonesSendThePlayerToTheirPoint(Type script, float x, float y, float z, double heading)
    {
        GameObject zone = Thing("Zone", typeof(Rigidbody), typeof(Collider), typeof(AudioSource), typeof(GUIText));
        Component trigger = zone.AddComponent(script);
        GUIText text = zone.GetComponent<GUIText>();
        script.GetField("Text").SetValue(trigger, text);
        script.GetField("pickup").SetValue(trigger, new AudioClip { name = "pickup" });
        GameObject player = Thing("Player", typeof(Rigidbody), typeof(Collider));
        player.tag = "Player";
        Rigidbody body = player.GetComponent<Rigidbody>();
        body.velocity = new Vector3(4, 5, 6);
        GameObject rock = Thing("Rock", typeof(Collider));
        // Start must hide the text, and an untagged rock entering must neither show it nor move
        // anything.
        Engine.Frame(0);
        Assert.False(text.enabled);
        Engine.Enter(rock.GetComponent<Collider>(), zone.GetComponent<Collider>());
        Assert.False(text.enabled);
        Assert.Equal(Vector3.zero, rock.transform.position);
        Engine.Enter(player.GetComponent<Collider>(), zone.GetComponent<Collider>());
        Assert.True(text.enabled);
        // The Player lands one unit above the zone's point, for example at y 96.58 for PickupZone.
        // It faces the given heading, is stopped with drag 10, and the pickup sound plays once.
        Near(x, y + 1, z, player.transform.position);
        Heading(heading, player.transform.rotation);
        Assert.Equal(Vector3.zero, body.velocity);
        Assert.Equal(10, body.drag);
        Assert.Equal("Zone plays pickup\n", printed.ToString());
        Engine.Exit(player.GetComponent<Collider>(), zone.GetComponent<Collider>());
        // Two seconds later, the Player is one unit higher still, at the point's y + 2.
        Engine.Frame(2);
        Near(x, y + 2, z, player.transform.position);
        // The text is still shown 4.9 s after the Player came in, and is hidden by 5.1 s.
        Engine.Frame(2.9f);
        Assert.True(text.enabled);
        Engine.Frame(0.2f);
        Assert.False(text.enabled);
    }

    [Fact]
    public void CountDownShowsEachSecondThenGoes()
    {
        countDown script = Thing("Count", typeof(GUIText)).AddComponent<countDown>();
        script.Text = script.gameObject.GetComponent<GUIText>();
        // Each second the text moves one step along this list: 0.95 s into a second it still shows
        // the old entry, and at 1.0 s it shows the new one.
        string[] shown = { "", "3", "2", "1", "GO!" };
        Engine.Frame(0);
        for (int second = 1; second <= 4; second++)
        {
            Engine.Frame(0.95f);
            Assert.Equal(shown[second - 1], script.Text.text);
            Engine.Frame(0.05f);
            Assert.Equal(shown[second], script.Text.text);
        }
        // GO! shows at 4 s; the object is still in the scene at 8.9 s and is removed by 9.1 s.
        Engine.Frame(4.9f);
        Assert.Contains(script.gameObject, Engine.Objects);
        Engine.Frame(0.2f);
        Assert.DoesNotContain(script.gameObject, Engine.Objects);
    }

    [Fact]
    public void MovieScreenPlaysTheMovieOverTheWholeScreen()
    {
        MovieScreen screen = Thing("Screen", typeof(AudioSource)).AddComponent<MovieScreen>();
        screen.movTexture = new MovieTexture { name = "movie" };
        screen.movAudio = new AudioClip { name = "soundtrack" };
        // Two frames run, yet each line is printed once. DrawTexture and MovieTexture.Play print
        // only on a change, but AudioSource.Play prints on each call, so the soundtrack must be
        // started only once.
        Engine.Frame(0.02f);
        Engine.Frame(0.02f);
        Assert.Equal("GUI draws movie at (0, 0, 1024, 768) StretchToFill\nmovie starts playing\nScreen plays soundtrack\n", printed.ToString());
        Assert.Same(screen.movAudio, screen.audio.clip);
    }

    [Theory]
    [InlineData(typeof(PingPongMover), 1, 0)]
    [InlineData(typeof(PingPongMover2), 0, -1)]
    public void MoversSwingAlongTheirOwnAxis(Type script, float x, float z)
    {
        // Turned to heading 90, the mover's forward is world +x and its right is world -z.
        GameObject mover = new GameObject("Mover");
        mover.transform.position = new Vector3(10, 0, 10);
        mover.transform.rotation = Quaternion.Euler(0, 90, 0);
        mover.AddComponent(script);
        // (x, z) is the swing axis in world terms: (1, 0) is the mover's forward and (0, -1) is
        // its right. The mover is 2.5 back along that axis at 0 s, 2.5 ahead at 1 s, and back
        // again at 4 s.
        Engine.Frame(0);
        Near(10 - 2.5f * x, 0, 10 - 2.5f * z, mover.transform.position);
        Engine.Frame(1);
        Near(10 + 2.5f * x, 0, 10 + 2.5f * z, mover.transform.position);
        Engine.Frame(3);
        Near(10 - 2.5f * x, 0, 10 - 2.5f * z, mover.transform.position);
    }

    [Fact]
    public void TachometerTurnsTheNeedleByTheWheels()
    {
        tacho_transform tacho = new GameObject("Needle").AddComponent<tacho_transform>();
        tacho.BackLeftWheel = new GameObject("Left").AddComponent<WheelCollider>();
        tacho.BackRightWheel = new GameObject("Right").AddComponent<WheelCollider>();
        tacho.BackLeftWheel.rpm = 300;
        tacho.BackRightWheel.rpm = 300;
        Engine.Frame(0.02f);
        Engine.Frame(0.02f);
        Assert.Equal(400, tacho.rpm);
        // Euler (320, 245, 0) and then -40 about its own x is Euler (280, 245, 0), whose forward is
        // (sin 245 cos 280, -sin 280, cos 245 cos 280).
        Near(-0.1574f, 0.9848f, -0.0734f, tacho.transform.forward);
    }
}
