/*
 * Keeps the camera at the offset (dx, dy, dz) from the target. The offset is fixed at Start, and
 * the camera stops following while the target's y is below 0.1.
 */
using UnityEngine;

public class PlayerCameraScript : MonoBehaviour {

    public GameObject target;
    
    public float dx;
    public float dy = 3;
    public float dz = -7;

    private GameObject wCamera;
    private Vector3 dPoint;

	void Start () {
        wCamera = gameObject;

        dPoint = new Vector3(dx, dy, dz);
	}
	
	// Update is called once per frame
	void Update () {
        if (target.transform.position.y >= 0.1f)
        {
            wCamera.transform.position = target.transform.position + dPoint;
        }
	}
}
