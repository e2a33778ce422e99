/*
 * Tracks a herd's centre, nudged toward the player, and offers a steering vector that pulls a
 * member toward both that centre and the player.
 */
using UnityEngine;
using System.Collections.Generic;

public class HerdController : MonoBehaviour
{
    public GameObject player;

    public List<GameObject> herdObjects;
    public GameObject enemyPrefab;

    public Vector2 herdSize;

    private Vector3 averagePosition;
    private Vector3 toPlayer;

    public Vector3 FindMovementVector(Vector3 currentPosition)
    {
        // Beyond 4 units the pull is centre plus player over 1.5; closer in, it blends toward
        // toPlayer with weight 1 - d/6, e.g. 1 at the centre and 0.5 at 3 units.
        if (Vector3.Distance(currentPosition, averagePosition) > 4f)
            return ((averagePosition - currentPosition) + (player.transform.position - currentPosition)) / 1.5f;
        else
            return Vector3.Lerp(((averagePosition - currentPosition) + (player.transform.position - currentPosition)) / 2f, toPlayer, 1f - (Vector3.Distance(currentPosition, averagePosition) / 6f));
    }

    public Vector3 FindAveragePosition()
    {
        Vector3 temp = Vector3.zero;
        for (int i = 0; i < herdObjects.Count; i++)
        {
            temp += herdObjects[i].transform.position;
        }

        // Uses toPlayer from the previous frame, since Update recomputes it only after this call.
        return (temp / herdObjects.Count) + (toPlayer.normalized);
    }

    void Start()
    {
        for (int i = 0; i < herdSize.x; i++)
        {
            for (int j = 0; j < herdSize.y; j++)
            {
                
            }
        }
    }

    void Update()
    {
        averagePosition = FindAveragePosition();

        toPlayer = player.transform.position - averagePosition;

        for (int i = 0; i < herdObjects.Count; i++)
        {
            
        }
    }
}
