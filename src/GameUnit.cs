/*
 * Helper for pooled objects: it reports renderer bounds sizes, offsets scale from the scale
 * captured in Start, and returns its object to its pool once no camera sees it.
 */
using UnityEngine;

public class GameUnit : MonoBehaviour {
		private GameUnitPool ownPool;
		#region rendererProperties
		public float Width{get{return renderer.bounds.size.x;}}
		public float Height{get{return renderer.bounds.size.y;}}
		public float Length{get{return renderer.bounds.size.z;}}
		private Vector3 baseScale;
		public Vector3 scale {get{return gameObject.transform.localScale;}
			// Until Start runs, baseScale is still zero, so a value set then becomes the absolute
			// scale.
			set{gameObject.transform.localScale=baseScale+value;}}
		#endregion
		void Start()
		{baseScale=gameObject.transform.localScale;}

		void OnBecameInvisible()
		{PutObjectInPool();}

		public void SetOwnPool(GameUnitPool pool)
		{ownPool=pool;}

		public void PutObjectInPool()
		{if (ownPool!=null)ownPool.AddUnit(gameObject);
			else Debug.Log("Need init GameUnitPool");
		}
}
