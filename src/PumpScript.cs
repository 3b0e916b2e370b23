/*
 * Pump pickup checked in each physics step. Within 1.35 units of the player it reads the shared
 * count from LocalInf, adds one and writes it back. It then shows the total on PumpLabel, plays
 * the pump sound and returns itself to the pool through GameUnit. It also spins about y at 50
 * degrees per second.
 */
using UnityEngine;

public class PumpScript : MonoBehaviour {

    private GameObject target;
    private GameObject pump;
    private GameObject res;
    private int pumpN;

    private LocalInf inf;

    // Use this for initialization
    private void Start()
    {
        pump = gameObject;
        target = GameObject.Find("Player");
        res = GameObject.Find("PumpLabel");
        pumpN = 0;
        inf = GameObject.Find("Config").GetComponent<LocalInf>();
    }
	
    private void FixedUpdate()
    {
        if (Vector3.Distance(pump.transform.position, target.transform.position) <= 1.35f)
        {
            pumpN = inf.getPumps();
            pumpN++;
            inf.setPumps(pumpN);
            res.GetComponent<UILabel>().text = "" + pumpN;
            target.GetComponent<SoundManager>().PlayPump();
            pump.GetComponent<GameUnit>().PutObjectInPool();
        }   

        pump.transform.Rotate(0, Time.deltaTime * 50, 0);
    }
}
