/*
 * Spawns copies of the enemy prefab ahead of the target on a repeating timer. The interval and the
 * odds come from EnemyTime[index] and EnemyChance[index]. After HardLevelTime[index] seconds,
 * index moves to the next level. It stops at the last EnemyTime entry, which then holds for the
 * rest of the run.
 */
using UnityEngine;

public class EnemyConstructor : MonoBehaviour {

    public GameObject target;
    public GameObject enemy;

    public int minDistance;
    public int maxDistance;
    public float enemyDY;

    public float[] EnemyTime;
    public int[] EnemyChance;

    public float[] HardLevelTime;

    private GameObject temp;
    private float time;

    private float t;

    private int index;

	void Start () {
        index = 0;
        time = HardLevelTime[index];
        t = EnemyTime[index];
	}
	
	// Update is called once per frame
	void Update () {

        t -= Time.deltaTime;
        if (t <= 0)
        {
            // The integer roll runs from 1 to 100, so a chance of 30 spawns on 30 rolls in 100. A
            // chance of 0 never spawns and 100 spawns every time.
            if (EnemyChance[index] >= Random.Range(1, 101))
            {
                temp = Instantiate(enemy, Vector3.zero, enemy.transform.rotation) as GameObject;
                temp.transform.position += Vector3.forward * (target.transform.position.z + Random.Range(minDistance, maxDistance + 1));
                temp.transform.position += Vector3.right * Random.Range(-5.0f, 5.0f);
                temp.transform.position += Vector3.up * enemyDY;
            }

            t = EnemyTime[index];
        }

        if (index >= EnemyTime.Length - 1)
            return;

        time -= Time.deltaTime;
        if (time <= 0)
        {
            index++;
            time = HardLevelTime[index];
        }
	}
}
