/*
 * Pickup that works like the life bonus, but within 1.3 units it switches on the player's strong
 * mode, which PlayerRunnerController times from the stored BonusStrong value.
 */
using UnityEngine;

public class Bonus2 : MonoBehaviour {

    private GameObject target;
    private GameObject bonus;
    private GameObject res;

    // Use this for initialization
    private void Start()
    {
        bonus = gameObject;
        target = GameObject.Find("Player");
    }
	
    private void Update()
    {
        if (Vector3.Distance(bonus.transform.position, target.transform.position) <= 1.3f)
        {
            target.GetComponent<SoundManager>().PlayBonus();
            target.GetComponent<PlayerRunnerController>().ActivateStrong();
            Destroy(bonus);
        }

        // A missed pickup vanishes once the player is 8 units beyond it on z.
        if (target.transform.position.z - bonus.transform.position.z >= 8)
        {
            Destroy(bonus);
        }
    }
}
