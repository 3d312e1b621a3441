/*
 * Holds a camera reference; its Next method does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CameraChanger : MonoBehaviour {
	public GameObject mainCam;

	public void Next()
	{
	}
}
