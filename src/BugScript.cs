/*
 * Enemy spawned a random 0 to 1.5 units higher and 2 units left. Each frame it moves back along z
 * and sideways toward the player, and it is destroyed 5 units behind the player.
 */
using UnityEngine;

public class BugScript : MonoBehaviour {

    private GameObject target;
    private GameObject enemy;

	void Start () {
        target = GameObject.Find("Player");
        enemy = gameObject;

        enemy.transform.position += Vector3.up * Random.Range(0.0f, 1.5f);
        enemy.transform.position += Vector3.left * 2;
	}
	
	// Update is called once per frame
	void Update () {
        enemy.transform.position -= Vector3.forward * 5.5f * Time.deltaTime;
        // The tracking settles when the player is 1.8 units to the right of the bug, so the bug
        // ends up to the player's left.
        if (target.transform.position.x > enemy.transform.position.x + 1.8f)
            enemy.transform.position += Vector3.right * 0.6f * Time.deltaTime;
        else if (target.transform.position.x < enemy.transform.position.x + 1.8f)
            enemy.transform.position += Vector3.left * 0.6f * Time.deltaTime;

        if (target.transform.position.z - enemy.transform.position.z >= 5)
            Destroy(enemy);
	}
}
