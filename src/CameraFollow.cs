using UnityEngine;

/// <summary>
/// The "Main Camera": keeps a fixed offset from its target; ChangeTarget moves it onto the second
/// target.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public Transform target;
    public Transform secondTarget;
    public Vector3 offset;

    void LateUpdate()
    {
        transform.position = target.position + offset;
    }

    public void ChangeTarget()
    {
        target = secondTarget;
    }
}
