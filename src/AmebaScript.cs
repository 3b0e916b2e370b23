/*
 * Drives one enemy that flies at the player: at start it is raised a random 0 to 1.5 units and
 * moved 2 units left, then each frame it travels back along z, tracks the player's x and spins.
 */
using UnityEngine;

public class AmebaScript : MonoBehaviour {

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
        if (target.transform.position.x > enemy.transform.position.x)
            enemy.transform.position += Vector3.right * 0.7f * Time.deltaTime;
        else if (target.transform.position.x < enemy.transform.position.x)
            enemy.transform.position += Vector3.left * 0.7f * Time.deltaTime;

        // It is removed once the player has run 25 units beyond it on z.
        if (target.transform.position.z - enemy.transform.position.z >= 25)
            Destroy(enemy);

        enemy.transform.Rotate(Vector3.left * 90 * Time.deltaTime);
	}
}
