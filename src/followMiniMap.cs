/*
 * Keeps this object 350 units above the object tagged "mapfollow", which is found once in Start
 * and replaces any target set in the inspector.
 */
using UnityEngine;

public class followMiniMap : MonoBehaviour {
    GameObject player;
    public Transform target;
    void Start()
    {
        player = GameObject.FindWithTag("mapfollow");
        target = player.transform;
    }
    void LateUpdate() {
        gameObject.transform.position = new Vector3(target.position.x, target.position.y + 350f,
        target.position.z);
    }
}
