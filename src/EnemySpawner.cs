/*
 * After timeResting, tries every time seconds to spawn the enemy prefab as a child, but only while
 * there are fewer than maxEnemies EnemyBasic components on this object and its children. Every
 * timeUpgrade seconds, the speed factor applied to new spawns is multiplied by speedMulti.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public PlayerController player;

    public EnemyBasic enemy;
    public float time;
    public int maxEnemies;
    public float timeUpgrade = 20f;
    public float speedMulti = 1.1f;
    public float timeResting;

    private float speed = 1;
    private float curTime;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("SpawnEnemy");
    }

    private void Update()
    {
        curTime += Time.deltaTime;
        if(curTime >= timeUpgrade)
        {
            // Subtracting keeps the leftover time. With the defaults the factor is 1.1 after 20 s
            // and 1.21 after 40 s.
            curTime -= timeUpgrade;
            speed *= speedMulti;
        }
    }

    IEnumerator SpawnEnemy()
    {
        yield return new WaitForSeconds(timeResting);
        while (true)
        {
            yield return new WaitForSeconds(time);
            // A destroyed enemy drops out of this count and frees a slot.
            if(GetComponentsInChildren<EnemyBasic>().Length < maxEnemies)
            {
                EnemyBasic newEnemy = Instantiate(enemy, transform);
                newEnemy.player = player;
                newEnemy.transform.parent = transform;
                // Scales the new enemy's speed by the current factor; enemies already spawned keep
                // their speed.
                newEnemy.speed *= speed;
            }
        }
    }
}
