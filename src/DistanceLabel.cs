/*
 * Shows the player's run distance as z divided by 3, rounded, so z 100 shows "33 m". The label and
 * LocalInf are updated only when that rounded value changes.
 */
using UnityEngine;

public class DistanceLabel : MonoBehaviour
{

    public LocalInf inf;
    public GameObject target;

    private int distance;
    private int lastN;

    private UILabel txt;

    // Use this for initialization
    private void Start()
    {
        txt = GetComponent<UILabel>();
        lastN = 0;
    }
	
    private void Update()
    {
        distance = Mathf.RoundToInt(target.transform.position.z / 3);

        if (distance == lastN)
        {
            return;
        }

        lastN = distance;
        txt.text = "" + distance + " m";
        inf.setDistance(distance);
    }
}
