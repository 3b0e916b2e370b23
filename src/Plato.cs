/*
 * Places a given object at a random point on the top face of this object's renderer bounds.
 */
using UnityEngine;

public class Plato : MonoBehaviour {
	Vector3 v;
	// Use this for initialization
	void Start () {
		v = Vector3.zero;
	}
	
	public void SetGrassObject(GameObject grass){
		// Each offset stays within half the bounds minus 0.5 of the centre, leaving a margin from
		// the edges.
		v.x = gameObject.transform.position.x + Random.Range(-1f,1f)*(gameObject.renderer.bounds.size.x/2f-0.5f);
		v.y = gameObject.transform.position.y + gameObject.renderer.bounds.size.y/2f;
		v.z = gameObject.transform.position.z + Random.Range(-1f,1f)*(gameObject.renderer.bounds.size.z/2f-0.5f);
		grass.transform.position = v;
	}
}
