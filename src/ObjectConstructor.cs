/*
 * Fills each platform with pumps, an optional bonus, trees, enemies and, on long platforms, a
 * boar. A 7 by 20 occupancy grid over the platform top marks used cells. DX and DZ hold the chosen
 * cell, and the two position methods read them, so they must be set just before each call. init
 * must run first. The start flag thins trees and skips enemies on the first platform only.
 */
using UnityEngine;

public class ObjectConstructor : MonoBehaviour {

		public GameObject pump;
		GameUnitPool pumpPool;
		public int baseBChance=40;
		public GameObject[] bonus;
		public int[] bonusChance;

		public GameObject[] tree;
		public float[] treeDY;
		public float treeRange;

		public GameObject[] enemy;
		public float[] enemyDY;
		public float enemyRange;

		public GameObject boar;
		private GameObject _tree;
		private GameObject temp;
		private Vector3 point;
		private float L1;
		private float L2;
		float Length1;
		float count;

		int DX;
		int DZ;
		int index;
		int masX=7;
		int masZ=20;
		bool[,] mas;

		bool start;


	void Start () {
	}

	public void init()
	{pumpPool=new GameUnitPool(pump);

		mas = new bool[masX, masZ];
		ZeroMas();
		start = true;
	}

		public void setObjects(GameObject platform)
		{
			//put pumps, remember mas coordinates
				count = Random.Range (4, 6);
				// Integer Random.Range excludes its max, so DX is 1..5 and DZ is 1..8. Five pumps
				// spaced 2 apart end at DZ 16 at most, and the DX±1 checks stay in bounds.
				DX = Random.Range(1,masX-1);
				DZ = Random.Range(1,masZ-1-10);
					for (int a=0;a<count;a++)
					{
						temp=pumpPool.GetUnit();
						setObjectPosition(platform, temp,0.4f);
       					temp.SetActive(true);
						mas[DX,DZ]=true;
         				DZ=DZ+2;
					}

			//random method for getting bonus
				if (baseBChance>=Random.Range(0,100))
					{
        
					DX = Random.Range(1,masX-1);
					DZ = Random.Range(1,masZ-1);
					index = Random.Range(0,bonus.Length);

					// Needs its own bonusChance roll plus a free cell with free left and right
					// neighbours. With baseBChance 40, rolls 0..40 have already passed, 41 in 100.
					if ((bonusChance[index]>=Random.Range(0,100))&&((mas[DX,DZ]==false)&&(mas[DX-1,DZ]==false)&&(mas[DX+1,DZ]==false)))
					{mas[DX,DZ]=true;

        				temp= Instantiate(bonus[index]
                          , Vector3.zero, bonus[index].transform.rotation) as GameObject;
						setBonusPosition(platform, temp,1f);
					}
					}
				
		//random method for setting tree on plato
				count =Mathf.Round(platform.renderer.bounds.size.z/100*treeRange);
				if (start)
						count=count/3f;
				for (int a=0;a<count;a++)
					{index = Random.Range(0,tree.Length);
						temp= Instantiate(tree[index]
                      ,tree[index].transform.position, tree[index].transform.rotation) as GameObject;
						temp.transform.parent=platform.transform;

					DX = Random.Range(1,masX-1);
					DZ = Random.Range(1,masZ-1);
					if ((mas[DX,DZ]==false)&&(mas[DX-1,DZ]==false)&&(mas[DX+1,DZ]==false))
					{
				setObjectPosition(platform, temp,treeDY[index]);
						mas[DX,DZ]=true;
					}
				
				}

		//random method for setting enemy on plato
				if (enemy!=null)
				if (!start)
					{count =Mathf.Round(platform.renderer.bounds.size.z/100*enemyRange);	
					for (int a=0;a<count;a++)
					{index = Random.Range(0,enemy.Length);
						temp= Instantiate(enemy[index]
                      ,enemy[index].transform.position, enemy[index].transform.rotation) as GameObject;
						temp.transform.parent=platform.transform;

					DX = Random.Range(1,masX-1);
					DZ = Random.Range(1,masZ-1);
					if ((mas[DX,DZ]==false)&&(mas[DX-1,DZ]==false)&&(mas[DX+1,DZ]==false))
					{
            		setObjectPosition(platform, temp,enemyDY[index]);
						mas[DX,DZ]=true;
					}
				
				}
					}

				if (start)
						start = false;

		//final boar setting
				if ((platform.renderer.bounds.size.z >= 100) && (boar != null))
				{
						temp = Instantiate (boar, platform.transform.position, boar.transform.rotation) as GameObject;
						temp.transform.position += (Vector3.up * 0.55f + Vector3.forward * (platform.renderer.bounds.size.z / 2f - 2.5f));
						temp.transform.parent = platform.transform;
				}
			// Clearing the grid here lets the next platform start empty.
			ZeroMas();
		}

		public void setObjectPosition(GameObject platform, GameObject someTree, float DY)
		{
				point =platform.transform.position;
				// The object rests on top: platform half height plus its own half height plus DY.
				point +=Vector3.up*(platform.renderer.bounds.size.y/2+someTree.renderer.bounds.size.y/2+DY);

				L1 = platform.renderer.bounds.size.x / masX;
				L2 = platform.renderer.bounds.size.z / masZ;
				// masX/2 is the integer 3, so on a 14-wide platform (L1 = 2), DX 1..5 maps to
				// -4..4 around the center.
				point += Vector3.right * (L1 * DX - L1 * (masX / 2));
				point += Vector3.forward * (L2 * DZ - L2 * (masZ / 2));
				someTree.transform.position = point;
		}

		public void setBonusPosition(GameObject platform, GameObject Bonus, float DY)
		{
				point =platform.transform.position;
				// Unlike setObjectPosition, this ignores the bonus's own height.
				point +=Vector3.up*(platform.renderer.bounds.size.y/2+DY);

				L1 = platform.renderer.bounds.size.x / masX;
				L2 = platform.renderer.bounds.size.z / masZ;
				point += Vector3.right * (L1 * DX - L1 * (masX / 2));
				point += Vector3.forward * (L2 * DZ - L2 * (masZ / 2));
				Bonus.transform.position = point;
		}

		void ZeroMas()
			{for (int a=0;a<masX;a++)
					for (int b=0;b<masZ;b++)
						mas[a,b]=false;
			}

}
