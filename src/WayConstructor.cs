/*
 * Builds endless platforms ahead of the target and keeps three in platoList, nearest first. Each
 * new platform follows the last one and is either a special platform with an optional effect or a
 * normal one of random length. fillIndex marks the next platform still needing grass and objects.
 * GeneratePlatoObjects decorates at most one per call, once the target is within LOD.
 */
using UnityEngine;

public class WayConstructor : MonoBehaviour {
		#region platformVariable	
		Enviroment enviroment;
		public GameObject target;
		public enum EffectType {geyser,bubbles,fog};
		//LOD
		public float LOD;

		//addition
		public float minJumpRange=5;
		public float maxJumpRange=10;

		//base plato
		public GameObject plato;
		public float minScaleSize;
		public float maxScaleSize=5;

		//special plato
		public GameObject spPlato;
		public int spChance=35;
		public float minSpJumpRange=15;
		public float maxSpJumpRange=18;
		

		
		public bool RandomDX;
		public float DX=4.5f;

			//effect
				public GameObject effect;
				public int effChance;
				public EffectType effType; 

		//GRASS
		public GameObject[] grass;
		public float grassRange;
		private GameObject grassContainer;
		private GameObject _grass;
		private GameUnitPool[] grassPool;
		private float GrassCount;
		private int index;
		#endregion

		private ObjectConstructor objectConstructor;
		GameObject[] platoList;
		GameObject temp;
		GameObject effTemp;
		int fillIndex;
		
		void Start () 
		{		objectConstructor=GetComponent<ObjectConstructor>();
				// This must run before any platform is decorated, because it creates the pump pool
				// and grid that setObjects uses.
				objectConstructor.init();

				platoList=new GameObject[3];
				platoList[0]=createNewPlato(target);
				platoList[1]=createNewPlato(platoList[0]);
				platoList[2]=createNewPlato(platoList[1]);

			//init GrassPool
				grassPool=new GameUnitPool[grass.Length];
				for (int a=0;a<grassPool.Length;a++)grassPool[a]=new GameUnitPool(grass[a]);

				grassContainer= new GameObject("GrassContainer");
				grassContainer.transform.position=Vector3.zero;

		// first generation for saving stability
				fillIndex=0;
				// Strong passes decorate all three platforms regardless of LOD; special and jump
				// platforms are skipped but still advance fillIndex.
				for (int a=0;a<platoList.Length;a++)
				{
					GeneratePlatoObjects(true);
				}
		}

	void Update()
	{	if (isTargetLeftPlato(platoList[0]))		
		{// delete plato after 5.5 seconds
			// The platform is destroyed after 5.5 seconds, together with its children such as
			// effects, trees and enemies.
			Destroy(platoList[0],5.5f);
			// shuffle massive
			platoList[0]=platoList[1];
			platoList[1]=platoList[2];
			// generate new object
			platoList[2]=createNewPlato(platoList[1]);
			// The shift moves every platform down a slot, so the index of the next platform to
			// decorate moves down too.
			fillIndex--;
		}
	GeneratePlatoObjects(false);
	}

	#region systemmethods
		private GameObject createNewPlato(GameObject _target)
		{	
			// A special platform can only follow a normal one; with spChance 35, a roll of 1..100
			// succeeds 35 times in 100.
			if (!_target.CompareTag("SpecialPlato")&&!_target.CompareTag("JumpPlato")&&!_target.CompareTag("Player"))
					if (spChance>=Random.Range(1,101))
						{
						temp=Instantiate(spPlato,Vector3.zero,spPlato.transform.rotation) as GameObject;
						temp.transform.position=_target.transform.position;
						temp.transform.position+=Vector3.forward*(temp.renderer.bounds.size.z/2+_target.renderer.bounds.size.z/2);
						temp.transform.position+=Vector3.forward*Random.Range(minJumpRange,maxJumpRange);
						temp.transform.position-=Vector3.right*temp.transform.position.x;
						temp.transform.position+=Vector3.right*Random.Range(-DX,DX);

						// effChance is a percentage: with 20, rolls of 21..100 return without an
						// effect.
						if (effChance<Random.Range(1,101)) return temp; 

							switch (effType)
							{
							case EffectType.geyser:
								effTemp=Instantiate(effect,temp.transform.position,effect.transform.rotation) as GameObject;
								// Places the geyser 7 units beyond the far edge and -7..6
								// sideways, because integer Range excludes 7.
								effTemp.transform.position+=Vector3.forward*(7+temp.renderer.bounds.size.z/2);
								effTemp.transform.position+=Vector3.right *Random.Range(-7,7);
								effTemp.transform.parent=temp.transform;	
								break;
							case EffectType.bubbles:
								effTemp=Instantiate(effect,temp.transform.position,effect.transform.rotation) as GameObject;
								// Bubbles go to world height -0.1 and fog to 5.5; parenting
								// removes each effect along with its platform.
								effTemp.transform.position-=Vector3.up * effTemp.transform.position.y;
								effTemp.transform.position-=Vector3.up * 0.1f;
								effTemp.transform.parent=temp.transform;	
								break;
							case EffectType.fog:
								effTemp=Instantiate(effect,temp.transform.position,effect.transform.rotation) as GameObject;
								effTemp.transform.position-=Vector3.up * effTemp.transform.position.y;
								effTemp.transform.position+=Vector3.up *5.5f;
								effTemp.transform.parent=temp.transform;
								break;
								default:break;
							}
						return temp;
						}
			
			temp=Instantiate(plato,Vector3.zero,plato.transform.rotation) as GameObject;
			temp.transform.localScale+=Vector3.forward*Random.Range(minScaleSize,maxScaleSize);

						if (_target.CompareTag("Player"))
						{
							temp.transform.position=Vector3.forward*_target.transform.position.z;
							// From the player, the platform's near edge sits 0.5 behind the
							// player, and this branch returns before any sideways offset.
							temp.transform.position += Vector3.forward * (temp.renderer.bounds.size.z/2-0.5f);
							return temp;
						}else
						{
							temp.transform.position=_target.transform.position;
										// Platforms sit edge to edge plus a gap, and the gap is
										// longer after special or jump platforms. Example: lengths
										// 20 and 30 give 25 plus 5..10.
										temp.transform.position+=Vector3.forward*(temp.renderer.bounds.size.z/2+_target.renderer.bounds.size.z/2);
										if ((_target.CompareTag("SpecialPlato"))||(_target.CompareTag("JumpPlato")))
											temp.transform.position+=Vector3.forward*Random.Range(minSpJumpRange,maxSpJumpRange);
										else temp.transform.position+=Vector3.forward*Random.Range(minJumpRange,maxJumpRange);
										temp.transform.position-=Vector3.right*temp.transform.position.x;
						}
						if (RandomDX)temp.transform.position+=Vector3.right*Random.Range(-DX,DX);

			return temp;
		}
		
			
		private void GeneratePlatoObjects(bool strong)
		{
			// Clamps at 3 once all platforms are decorated, so Update's decrement then points at
			// the newly added last platform.
			if (fillIndex>=platoList.Length){fillIndex=platoList.Length;return;}
			if ((platoList[fillIndex].CompareTag("SpecialPlato"))||(platoList[fillIndex].CompareTag("JumpPlato"))){fillIndex++;return;}

			if ((Vector3.Distance(target.transform.position,platoList[fillIndex].transform.position)<=LOD)||(strong))
			{SetGrass(platoList[fillIndex]);
			objectConstructor.setObjects(platoList[fillIndex]);
				fillIndex++;return;
			}

		}
		
		
		private bool isTargetLeftPlato(GameObject platform)
		{		
				// Left means the target's z is past the far edge, that is, center z plus half the
				// length.
				if (target.transform.position.z>platform.transform.position.z+platform.renderer.bounds.size.z/2)return true;
				
				return false;
		}
	
		#endregion

		#region effectMethod
		public void SetGrass(GameObject platform)
		{
			// Example: a 50-long platform with grassRange 10 gets 5 pieces, each from a random
			// grass prefab's pool.
			GrassCount=Mathf.Round(platform.renderer.bounds.size.z/100*grassRange);
			for (int a=0;a<GrassCount;a++)
			{	index=Random.Range(0,grass.Length);
				_grass=grassPool[index].GetUnit();
			
				
				// Pieces go under the shared container; as pooled GameUnits, they return to their
				// pool when no camera sees them.
				_grass.transform.parent=grassContainer.transform;
				platform.GetComponent<Plato>().SetGrassObject(_grass);
				_grass.SetActive(true);

			}

		}
		
		

		#endregion
}
