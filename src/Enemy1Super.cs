/*
 * Faster flying enemy. Once the player is within 120 units it climbs at 1.1 units per second to a
 * random height between 1.5 and 3.5. It then flies back along z at 5.5 units per second while
 * steering on x toward the player at 1.75 units per second. Every frame it turns slowly toward a
 * point above the player.
 */
using UnityEngine;

public class Enemy1Super : MonoBehaviour {

    private GameObject target;
    private GameObject enemy;
    private Vector3 V;
    private float distance;
    float rotationSpeed = 0.5f;
    private float by;
    private int state;

	void Start () {
        target = GameObject.Find("Player");
        enemy = gameObject;

        state = 0;

        by = Random.Range(1.5f, 3.5f);
	}
	
	void Update () {

        // The aim point lies twice the current distance above the player, so it is 30 units up
        // when the enemy is 15 away.
        V = target.transform.position + Vector3.up * 2 * Vector3.Distance(target.transform.position, transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation,
                                            Quaternion.LookRotation(V - transform.position),
                                            (rotationSpeed) * Time.deltaTime);

	    switch (state)
        {
            case 0:
                if (Vector3.Distance(enemy.transform.position, target.transform.position) <= 120)
                    state = 1;
                break;
            case 1:
                enemy.transform.position += Vector3.up * 1.1f * Time.deltaTime;
                if (enemy.transform.position.y >= by)
                    state = 2;
                break;
            case 2:
                enemy.transform.position -= Vector3.forward * 5.5f * Time.deltaTime;

                if (target.transform.position.x > enemy.transform.position.x)
                    enemy.transform.position += Vector3.right * 1.75f * Time.deltaTime;
                else if (target.transform.position.x < enemy.transform.position.x)
                    enemy.transform.position += Vector3.left * 1.75f * Time.deltaTime;

                // The 3D limit is reached after the two have passed each other, because state 2
                // begins within 120 units and they then close in.
                if (Vector3.Distance(enemy.transform.position, target.transform.position) >= 150)
                    Destroy(enemy);
                break;
        }
	}
}
