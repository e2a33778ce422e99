/*
 * After 1.5 seconds it spawns one enemy from the third prefab at the spawner's position and sets
 * that enemy's AI target to the player.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public GameObject player;

    public GameObject[] enemyPrefabs;

    private float spawnTimer = 0;
    private float spawnDelay = 1.5f;

    private bool done = false;

    void Update()
    {
        if (spawnTimer < spawnDelay)
        {
            // Once done is set the timer stops growing, so no second spawn happens.
            if (!done)
                spawnTimer += Time.deltaTime;
        }
        else
        {
            spawnTimer -= spawnDelay;

            GameObject newEnemy = Instantiate(enemyPrefabs[2], transform.position, Quaternion.identity) as GameObject;
            newEnemy.GetComponent<Enemy>().AIScript.target = player;

            done = true;
        }
    }
}
