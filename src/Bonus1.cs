/*
 * Pickup collected within 1.3 units of the player: it plays the bonus sound, adds life and
 * destroys itself, or just destroys itself once it is 8 units behind.
 */
using UnityEngine;

public class Bonus1 : MonoBehaviour {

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
            // The life gained is twice the stored BonusLife value, so a value of 3 gives +6.
            target.GetComponent<PlayerRunnerController>().ChangeLife(PlayerPrefs.GetInt("BonusLife") * 2);
            Destroy(bonus);
        }

        if (target.transform.position.z - bonus.transform.position.z >= 8)
        {
            Destroy(bonus);
        }
    }
}
