/*
 * Each physics step snaps this object to the target's position plus offset; drunkEffect's shake
 * moves that offset.
 */
using UnityEngine;

public class cameraFollow : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;

    void FixedUpdate() {
        transform.position = target.position + offset;
    }
}
