using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnitySampleAssets.Characters.ThirdPerson;
using Xunit;

public class HazardTests
{
    [Fact]
    public void WaterSplashesOnceAndEndsTheGameASecondLater()
    {
        Scene.Fresh();
        GameplayScript gameplay = Scene.Gameplay();
        CollisiionDetection water = Scene.Add<CollisiionDetection>();
        water.WaterSplash = Scene.Make("Splash");
        gameplay.truck.transform.position = new Vector3(4, 0, 9);
        Host.Run(0.02f);
        water.gameObject.SendMessage("OnTriggerEnter", gameplay.truck.GetComponent<Collider>());
        water.gameObject.SendMessage("OnTriggerEnter", gameplay.truck.GetComponent<Collider>());
        Host.Run(0.9f);
        Assert.False(gameplay.GameOverDialog.activeSelf);
        GameObject splash = GameObject.Find("Splash(Clone)");
        Assert.Equal("(4.0, 0.0, 9.0)", splash.transform.position.ToString());
        splash.name = "Counted";
        Assert.Null(GameObject.Find("Splash(Clone)"));
        Host.Run(0.2f);
        Assert.Equal("10", Scene.Bits(gameplay.GameOverDialog, gameplay.controls));
    }

    [Fact]
    public void HittingAPedestrianEndsTheGame()
    {
        Scene.Fresh();
        GameplayScript gameplay = Scene.Gameplay();
        GameObject pedestrian = Scene.Make("Pedestrian");
        Scene.Clips(pedestrian, "walk", "death");
        pedestrian.AddComponent<CharacterAnimScript>();
        Host.Run(0.02f);
        pedestrian.SendMessage("OnTriggerEnter", gameplay.truck.GetComponent<Collider>());
        Assert.Equal("11", Scene.Bits(pedestrian.GetComponent<Animation>().IsPlaying("death"), gameplay.deathsound.isPlaying));
        Host.Run(2.4f);
        Assert.False(gameplay.GameOverDialog.activeSelf);
        Host.Run(0.2f);
        Assert.Equal("11", Scene.Bits(gameplay.GameOverDialog, PlayerPrefs.GetInt("hitWithMan") == 1));
        Assert.Null(GameObject.Find("Pedestrian"));
    }

    [Fact]
    public void CollidingWithAHumanSavesTheHitAndEndsTheGame()
    {
        Scene.Fresh();
        GameplayScript gameplay = Scene.Gameplay();
        collideWithHumen human = Scene.Add<collideWithHumen>();
        human.GPScript = gameplay;
        Host.Run(0.02f);
        human.gameObject.SendMessage("OnTriggerEnter", gameplay.truck.GetComponent<Collider>());
        Assert.Equal("11", Scene.Bits(gameplay.GameOverDialog, PlayerPrefs.GetInt("hitWithMan") == 1));
    }

    [Fact]
    public void AHurdlePlaysTheCollidingSound()
    {
        Scene.Fresh();
        AudioSource sound = Scene.Make("Colliding").AddComponent<AudioSource>();
        GameObject bus = Scene.Vehicle().gameObject;
        bus.AddComponent<Colliding>();
        Host.Run(0.02f);
        bus.SendMessage("OnCollisionEnter", new Collision(Scene.Vehicle("Car")));
        Assert.False(sound.isPlaying);
        bus.SendMessage("OnCollisionEnter", new Collision(Scene.Vehicle("hurdle")));
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void ALandslideVibratesAndShowsTheStones()
    {
        Scene.Fresh();
        LandSlindingTriger slide = Scene.Add<LandSlindingTriger>();
        slide.stones = Scene.Make("Stones", false);
        Host.Run(0.02f);
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        slide.gameObject.SendMessage("OnTriggerEnter", Scene.Vehicle());
        Console.SetOut(console);
        Assert.Contains("Vibrate", log.ToString());
        Assert.True(slide.stones.activeSelf);
    }

    [Fact]
    public void TheEngineSoundRisesSlowlyAboveSpeedFiveAndFallsFastBelow()
    {
        Scene.Fresh();
        Rigidbody bus = Scene.Vehicle().GetComponent<Rigidbody>();
        BusEngineSoundHandler handler = bus.gameObject.AddComponent<BusEngineSoundHandler>();
        handler.busEngineSound = Scene.Add<AudioSource>();
        handler.busEngineSound.volume = 0.5f;
        bus.velocity = new Vector3(6, 0, 0);
        Host.Run(1f);
        Assert.InRange(handler.busEngineSound.volume, 0.509f, 0.511f);
        bus.velocity = new Vector3(5, 0, 0);
        Host.Run(0.2f);
        Assert.InRange(handler.busEngineSound.volume, 0.309f, 0.311f);
        Host.Run(1f);
        Assert.Equal(0, handler.busEngineSound.volume);
    }

    [Theory]
    [InlineData(60, 0.6f)]
    [InlineData(200, 0f)]
    public void TheDistanceSoundFadesOverOneHundredFiftyUnits(float distance, float volume)
    {
        Scene.Fresh();
        DistanceOfObjects sound = Scene.Add<DistanceOfObjects>();
        sound.gameObject.AddComponent<AudioSource>();
        sound.target1 = Scene.Make();
        sound.target2 = Scene.Make();
        sound.target2.transform.position = new Vector3(0, 0, distance);
        Host.Run(0.02f);
        Assert.Equal(volume, sound.GetComponent<AudioSource>().volume, 3);
    }

    [Fact]
    public void AllEngineSoundsGoOff()
    {
        Scene.Fresh();
        AllEngineSounds sounds = Scene.Add<AllEngineSounds>();
        sounds.engineSounds = new[] { Scene.Make(), Scene.Make() };
        sounds.DisableAllSounds();
        Assert.DoesNotContain(sounds.engineSounds, s => s.activeSelf);
    }

    [Fact]
    public void TheCameraShakesAroundItsPoseUntilTheShakeDecays()
    {
        Scene.Fresh();
        CameraShake shake = Scene.Add<CameraShake>();
        shake.transform.position = new Vector3(1, 2, 3);
        Host.Run(0.02f);
        shake.Shake();
        for (int frame = 0; frame < 18; frame++)
        {
            Host.Run(0.02f);
            Assert.InRange(Vector3.Distance(new Vector3(1, 2, 3), shake.transform.position), 0, 0.09f - 0.005f * frame + 1e-4f);
        }
        Host.Run(0.04f);
        Vector3 rest = shake.transform.position;
        Host.Run(0.1f);
        Assert.Equal(rest, shake.transform.position);
    }

    [Fact]
    public void MapCamerasStayAboveWhatTheyFollow()
    {
        Scene.Fresh();
        GameObject main = Scene.Make("Camera", true, "MainCamera"), player = Scene.Make("Player", true, "mapfollow");
        FollowCam follow = Scene.Add<FollowCam>();
        followMiniMap map = Scene.Add<followMiniMap>();
        main.transform.position = new Vector3(1, 2, 3);
        player.transform.position = new Vector3(4, 5, 6);
        Host.Run(0.02f);
        Assert.Equal(new Vector3(1, 52, 3), follow.transform.position);
        Assert.Equal(new Vector3(4, 355, 6), map.transform.position);
    }

    [Fact]
    public void DustShowsAboveSpeedFiveOfTheDrivenVehicle()
    {
        Scene.Fresh();
        GameplayScript gameplay = Scene.Gameplay();
        CarDustParticle dust = Scene.Add<CarDustParticle>();
        dust.p1 = Scene.Make("Dust1", false);
        dust.p2 = Scene.Make("Dust2", false);
        gameplay.truck.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 6);
        Host.Run(0.04f);
        Assert.Equal("11", Scene.Bits(dust.p1, dust.p2));
        gameplay.truck.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        Host.Run(0.04f);
        Assert.Equal("00", Scene.Bits(dust.p1, dust.p2));
    }

    [Fact]
    public void TheWalkerFollowsItsTargetAndReroutesOnlyWhenItMovesFar()
    {
        Scene.Fresh();
        AICharacterControl walker = Scene.Add<AICharacterControl>();
        walker.SetTarget(Scene.Make("Target").transform);
        walker.target.position = new Vector3(10, 0, 0);
        Host.Run(1f);
        Assert.InRange(walker.transform.position.x, 3.4f, 3.6f);
        walker.target.position = new Vector3(10, 0, 0.9f);
        Host.Run(0.02f);
        Assert.Equal(new Vector3(10, 0, 0), walker.agent.destination);
        walker.target.position = new Vector3(10, 0, 2);
        Host.Run(0.02f);
        Assert.Equal(new Vector3(10, 0, 2), walker.agent.destination);
        walker.SetTarget(null);
        Vector3 stand = walker.transform.position;
        Host.Run(0.5f);
        Assert.Equal(stand, walker.transform.position);
    }
}
