/*
 * Per-run store of the pump count and distance. Pump pickups and the distance label write them,
 * and the player controller reads them when the run ends.
 */
using UnityEngine;

public class LocalInf : MonoBehaviour {

    private int pumps;
    private int distance;

	void Start () {
        pumps = 0;
        distance = 0;
	}

    public void setPumps(int NewPumps)
    {
        pumps = NewPumps;
    }

    public void setDistance(int NewDistance)
    {
        distance = NewDistance;
    }

    public int getPumps()
    {
        return pumps;
    }

    public int getDistance()
    {
        return distance;
    }
}
