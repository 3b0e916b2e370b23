/*
 * Runs a three-state charge for one animated enemy toward the object named Player. State 0 keeps
 * the run animation going at double speed and waits until the player is within 120 units. State 1
 * moves the boar back along z at 7 units per second until the player is within 40. State 2 charges
 * at 12 units per second while steering on x at 2. The state only goes up, so once started the
 * charge never stops.
 */
using UnityEngine;

public class BoarScript : MonoBehaviour {

    private GameObject boar;
    private GameObject player;
    private Vector3 direction;
    private int state;

	void Start () {
        boar = gameObject;
        player = GameObject.Find("Player");
        state = 0;
        
	}
	
	// Update is called once per frame
	void Update () {

        switch (state)
        {
            case 0:
                // Starts "run" only while no animation plays, so it is not rewound every frame.
                if (!boar.animation.isPlaying)
                {
                    boar.animation.Stop();
                    boar.animation.CrossFade("run");
                    boar.animation["run"].speed = 2;
                }
                // The distance is measured in 3D, so a difference in height counts toward the 120
                // units as well.
                if (Vector3.Distance(boar.transform.position, player.transform.position) <= 120)
                    state = 1;
                break;
            case 1:
                direction = Vector3.back * 7 * Time.deltaTime;
                boar.transform.position += direction;
                if (Vector3.Distance(boar.transform.position, player.transform.position) <= 40)
                    state = 2;
                break;
            case 2:
                direction = Vector3.back * 12 * Time.deltaTime;
                if (player.transform.position.x > boar.transform.position.x)
                    direction += Vector3.right * 2 * Time.deltaTime;
                else if (player.transform.position.x < boar.transform.position.x)
                    direction += Vector3.left * 2 * Time.deltaTime;
                boar.transform.position += direction;
                break;

        }
	}
}
