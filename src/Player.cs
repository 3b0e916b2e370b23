/*
 * Holds starting stats: 10 life, and speed and jump height of 1.
 */
using UnityEngine;

public class Player {

	private int life;
	private float speed;
	private float jumpHeight;
	
	public Player(){
		life = 10;
		speed = 1f;
		jumpHeight = 1f;
	}
}
