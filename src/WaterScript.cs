/*
 * Keeps the lake ahead of the target. Once the target is Distance away from the point DZ ahead of
 * the lake, the lake jumps to x 0, y 0, z = target z + DZ.
 */
using UnityEngine;

public class WaterScript : MonoBehaviour {

		public GameObject target;
		public float Distance;
		public float DZ;
		private GameObject lake;
		private Vector3 point;

		void Start()
		{
		lake = gameObject;
		}

		void Update()
		{

				point = lake.transform.position + Vector3.forward * DZ;
				if (Vector3.Distance (target.transform.position, point) >= Distance) {
						lake.transform.position = Vector3.zero +  Vector3.forward * (target.transform.position.z + DZ);
				}
		}

}
