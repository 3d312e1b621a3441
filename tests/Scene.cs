/*
 * Helpers that build Unity objects for tests the way a scene would wire them. Fresh reloads the
 * named scene and clears PlayerPrefs, so no saved key from an earlier test carries over. Make,
 * Add, Vehicle and Clips create objects and components. Bits folds shown objects and flags into
 * one string of 0s and 1s, so one assertion can check many states. Gameplay fills a GameplayScript
 * with four hidden dialogs, shown props and controls, sounds and UI parts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in holds one static scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds objects as a scene wires them; each test starts from Fresh.
/// </summary>
static class Scene
{
    public static void Fresh(string name = "Test")
    {
        SceneManager.LoadScene(name);
        // Prefs are cleared after the load, so keys such as the selected bus or current level
        // start unset in every test.
        PlayerPrefs.DeleteAll();
    }

    public static GameObject Make(string name = "Object", bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// "1" for each object shown or flag set, "0" otherwise.
    /// </summary>
    public static string Bits(params object[] states)
    {
        // Example: Bits(shownObject, false, true) gives "101". activeSelf is read, so an object
        // counts as shown even when a parent is hidden. Any value that is neither a GameObject nor
        // a bool fails the bool cast.
        return string.Concat(states.Select(s => (s is GameObject ? ((GameObject)s).activeSelf : (bool)s) ? 1 : 0));
    }

    public static T Add<T>(bool active = true) where T : Component
    {
        // The object is named after the component type, so Add<AudioSource>() makes an object
        // named "AudioSource".
        return Make(typeof(T).Name, active).AddComponent<T>();
    }

    /// <summary>
    /// A vehicle's collider, tagged as physics would report it.
    /// </summary>
    public static Collider Vehicle(string tag = "Bus")
    {
        // Name and tag are both set from the argument. The Rigidbody lets callers reach the body
        // from the collider's object, as Dashboard does.
        GameObject go = Make(tag, true, tag);
        go.AddComponent<Rigidbody>();
        return go.AddComponent<BoxCollider>();
    }

    public static Animation Clips(GameObject go, params string[] names)
    {
        Animation animation = go.AddComponent<Animation>();
        foreach (string name in names)
        {
            // Each clip lasts 2 seconds and is registered under its own name, so it can be played
            // by that name.
            animation.AddClip(new AnimationClip { name = name, length = 2 }, name);
        }
        return animation;
    }

    public static GameplayScript Gameplay(GameObject truck = null)
    {
        GameplayScript gameplay = Add<GameplayScript>();
        // With no truck given, a fresh "Bus"-tagged vehicle is used.
        gameplay.truck = truck ?? Vehicle().gameObject;
        gameplay.drums = Make("Drums");
        gameplay.woodlogs = Make("Logs");
        gameplay.RewardedVideoDialogue_cargofall = Make("RewardDialog", false);
        gameplay.GameOverDialog = Make("GameOver", false);
        gameplay.ObjectiveDialog = Make("Objective", false);
        gameplay.NotEnoughCashDialog = Make("NotEnoughCash", false);
        gameplay.controls = Make("Controls");
        gameplay.deathsound = Add<AudioSource>();
        gameplay.checkpointSound = Add<AudioSource>();
        gameplay.objectiveText = Add<Text>();
        gameplay.GasFiller = Add<Image>();
        return gameplay;
    }
}
