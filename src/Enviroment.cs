/*
 * Plain class, not a component, holding a platform prefab and a private list of objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enviroment {
	
	public GameObject _platformPrefab;
	List<GameObject> way;
}
