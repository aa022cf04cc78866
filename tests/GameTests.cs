/*
 * Drives a fresh Scene with text input lines and checks the player's and camera's attitude,
 * position and speed, the HUD text that Play returns, the standard-error log and the objects
 * placed under the generator. Host.Frame moves rigidbodies before it sends Update, so a force or
 * torque added in one frame takes effect only in the next. That is why most tests play an extra
 * empty line before asserting. Angles come back in degrees in [0, 360), so a negative angle reads
 * just under 360, e.g. -30 reads as 330.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so no two tests share the world and Input at once.
public class GameTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own Scene, and that
    /// constructor clears Host.
    /// </summary>
    Scene scene = new Scene();

    Vector3 Angles(GameObject gameObject) => gameObject.transform.localRotation.eulerAngles;

    /// <summary>
    /// Without inversion, pitching gives a negative x angle, which reads between 270 and 360; with
    /// inversion it gives a positive angle below 90.
    /// </summary>
    [Theory]
    [InlineData(false, 270, 360)]
    [InlineData(true, 0, 90)]
    public void PitchTurnsTheNoseUpUnlessInvertedAndYawTurnsAboutY(bool invertPitch, float low, float high)
    {
        scene.player.GetComponent<movement>().invertPitch = invertPitch;
        scene.Play("Pitch=1 Yaw=1");
        scene.Play("");
        Assert.InRange(Angles(scene.player).x, low, high);
        Assert.InRange(Angles(scene.player).y, 0.5f, 90);
    }

    [Theory]
    [InlineData(3000, 30, 3020)]
    [InlineData(3000, -30, 2960)]
    [InlineData(9995, 30, 10000)]
    [InlineData(20, -30, 0)]
    public void AttitudeChangesSpeedWithinBoundsAndTheFlyerMovesAlongItsNose(float speed, float pitch, float expected)
    {
        var flyer = scene.player.GetComponent<movement>();
        flyer.windSpeed = speed;
        flyer.turbulenceRange = 0;
        scene.player.transform.localRotation = Quaternion.Euler(pitch, 0, 0);
        scene.Play("");
        scene.Play("");
        Assert.Equal(expected, flyer.windSpeed);
        // A positive x angle tips the forward vector down; 30, for example, gives a forward y of
        // -sin 30°. Height therefore moves opposite to the pitch, and when the expected speed is 0
        // the flyer must stay at y 0.
        Assert.Equal(Math.Sign(-pitch) * Math.Sign(expected), Math.Sign(scene.player.transform.localPosition.y));
    }

    [Fact]
    public void TheFlyerRightsItselfAndPushesBackPastTheLimits()
    {
        scene.player.transform.localRotation = Quaternion.Euler(-30, 0, 10);
        for (var i = 0; i < 30; i++)
        {
            scene.Play("");
        }
        Assert.InRange(Angles(scene.player).x, 330.05f, 330.2f);
        Assert.InRange(Angles(scene.player).z, 9.9f, 9.99f);
        scene.player.transform.localRotation = Quaternion.Euler(0.05f, 0, 0.05f);
        scene.Play("");
        Assert.Contains("\n\nPitch = 0\nRoll = 0\n", scene.Play(""));

        var log = new StringWriter();
        // Debug.Log writes to standard error, so redirecting it captures the messages logged
        // during the next frames.
        Console.SetError(log);
        scene.player.transform.localRotation = Quaternion.Euler(-60, 0, 30);
        scene.Play("Pitch=1");
        scene.Play("Pitch=1");
        Assert.InRange(Angles(scene.player).x, 300.5f, 315);
        Assert.StartsWith("Increase Pitch\nStop Roll\n", log.ToString());
    }

    [Fact]
    public void TheHudShowsInputsAttitudeAndSpeed()
    {
        Assert.StartsWith("Inputs\nPitch = 1\nYaw = -1\nRoll = 0\n\nPitch = 0\nRoll = 0\nSpeed = 3000\n", scene.Play("Pitch=1 Yaw=-1"));
    }

    [Fact]
    public void TheCameraLooksAroundEasesBackAndResets()
    {
        scene.Play("LookX=10");
        scene.Play("RStickPress=1");
        Assert.Equal((0, 0), (Angles(scene.mainCamera).x, Angles(scene.mainCamera).y));
        Assert.Contains("X = 20\nY = 10\n20\n10\n0", scene.Play("LookX=10 LookY=20"));
        scene.Play("");
        scene.Play("");
        Assert.InRange(Angles(scene.mainCamera).x, 19.99f, 19.999f);
    }

    [Fact]
    public void TheCameraFallsBackWithSpeed()
    {
        scene.player.GetComponent<movement>().windSpeed = 8000;
        scene.Play("");
        Assert.Equal(-9, scene.mainCamera.transform.localPosition.z);
    }

    [Fact]
    public void TheFirstFramePlacesTheObjectsOnce()
    {
        scene.Play("");
        scene.Play("");
        Assert.Equal(10, scene.Placed().Length);
        foreach (var item in scene.Placed())
        {
            var position = item.transform.localPosition;
            var scale = item.transform.localScale;
            Assert.All(new[] { position.x, position.y, position.z }, p => Assert.InRange(p, -500, 500));
            Assert.All(new[] { scale.x, scale.y, scale.z }, s => Assert.InRange(s, 1, 20));
            // && binds tighter than ||, so only spheres must be uniformly scaled; a cube passes
            // with any scale.
            Assert.True(item.name == "Cube(Clone)" || item.name == "Sphere(Clone)" && scale.x == scale.y && scale.y == scale.z);
            Assert.NotNull(item.GetComponent<Renderer>().material);
        }
    }
}
