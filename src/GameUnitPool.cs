/*
 * Stack of inactive copies of one prefab. GetUnit pops the last stored object, or instantiates one
 * when the list is empty. AddUnit deactivates an object and pushes it. Objects come out inactive,
 * so callers must activate them. New objects get a GameUnit pointing back here.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameUnitPool {

		private GameObject prefab;
		private List <GameObject> list;
		
		public GameUnitPool(GameObject newPrefab)
		{	prefab=newPrefab;
			list=new List<GameObject>();
		}

		public void AddUnit(GameObject newUnit)
		{	newUnit.SetActive(false);
			list.Add(newUnit);

		}

		public GameObject GetUnit()
		{GameObject returnGObject;
			if (list.Count==0){returnGObject=GameObject.Instantiate(prefab,Vector3.zero,prefab.transform.rotation) as GameObject;
				returnGObject.SetActive(false);
				returnGObject.AddComponent<GameUnit>();
				returnGObject.GetComponent<GameUnit>().SetOwnPool(this);}
			else{
					returnGObject=list[list.Count-1];
					returnGObject.transform.position=Vector3.zero;
					returnGObject.transform.rotation=prefab.transform.rotation;
					list.RemoveAt(list.Count-1);}
			return returnGObject;
		}

		/// <summary>
		/// Only forgets the stored objects; it does not destroy them.
		/// </summary>
		public void Clean()
		{list.Clear();}
		
		public int GetLength()
		{return list.Count;}
}
