/*
 * Flying enemy that waits until the player is within 120 units, then rises at 0.9 units per second
 * to a random height between 1.5 and 3.5. After that it flies back along z at 4.5 units per second
 * and destroys itself 150 units from the player. Every frame it also turns slowly toward a point
 * above the player.
 */
using UnityEngine;

public class Enemy1Script : MonoBehaviour {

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

        // The aim point is twice the current distance above the player, so at 10 units away it is
        // 20 units up. The 0.5 * deltaTime slerp covers only a small part of the turn each frame.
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
                enemy.transform.position += Vector3.up * 0.9f * Time.deltaTime;
                if (enemy.transform.position.y >= by)
                    state = 2;
                break;
            case 2:
                enemy.transform.position -= Vector3.forward * 4.5f * Time.deltaTime;
                if (Vector3.Distance(enemy.transform.position, target.transform.position) >= 150)
                    Destroy(enemy);
                break;
        }
	}
}
