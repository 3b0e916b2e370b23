/*
 * Floating hit label: after Restart it drifts up 0.25 units per second for 1.1 seconds, then
 * NGUITools hides it and it stays idle until the next Restart.
 */
using UnityEngine;

public class HitLabelBehavior : MonoBehaviour {

    private GameObject label;
    private float delay;
    private bool mactive;

	void Start () {
        label = gameObject;
        delay = 1.1f;
	}

    public void Restart()
    {
        delay = 1.1f;
        mactive = true;
    }
	
	// Update is called once per frame
	void Update () {

        if (!mactive)
            return;

        transform.position += Vector3.up * 0.25f * Time.deltaTime;

        delay -= Time.deltaTime;
        if (delay <= 0)
        {
            mactive = false;
            NGUITools.SetActive(label, false);
        }
	}
}
