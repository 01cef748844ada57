/*
 * After each frame's updates, moves this object part of the way toward the player plus offset,
 * keeping its z.
 */
using UnityEngine;

public class Camera : MonoBehaviour
{
    public Transform player;

    public Vector3 offset;
    public float smoothSpeed = 0.125f;

    void LateUpdate()
    {
        Vector3 target = new Vector3(player.position.x+offset.x, player.position.y + offset.y, transform.position.z);
        Vector3 smoothed = Vector3.Lerp(transform.position, target, smoothSpeed);
        transform.position = smoothed;
    }
}
