/*
 * Each frame, places this object at the player's position plus a fixed offset.
 */
using UnityEngine;

public class Follow_plr : MonoBehaviour
{
    public Transform player;
    public Vector3 offset;
    private void Update()
    {
        transform.position = player.position + offset;
    }
}
