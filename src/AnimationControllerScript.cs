using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Only exposes onclick_gameobject to the inspector; it has no per-frame behaviour.
/// </summary>
public class AnimationControllerScript : MonoBehaviour {
	public GameObject onclick_gameobject;

    // Update is called once per frame
    void Update () {
	}
}
