/*
 * Drives the player's character. Each frame it builds one displacement from a constant forward
 * speed, sideways input from the TouchController it attaches to the player, and a vertical step
 * picked by an int state. It then hands that displacement to the CharacterController. The states
 * are 0 running, 1 rising, 2 falling after a jump, 4 passing straight to 5 (falling with no life
 * left), 3 the lose animation, and 6 saving results and loading the menu. Collisions change the
 * state and call ChangeLife, which leaves life to ConfigGameLoader. A stored Tutorial flag pauses
 * everything until the first input.
 */
using UnityEngine;


public class PlayerRunnerController : MonoBehaviour {

    private SoundManager sound;

    private GameObject player;
    private CharacterController controller;
    private Vector3 moveDirection;

    public float ForwardSpeed = 11.0f;
    public float JumpSpeed = 9.5f;
    public float JumpHeight = 0.4f;
    public float SideSpeed = 6.0f;
    public float gravity = 7.0f;

    private float currentJumpHeight;

    private TouchController touch;

    private int state;

    private ConfigGameLoader gm;

    private bool pause;

    /// <summary>
    /// Seconds of strong mode left; while this is positive every damage amount is halved.
    /// </summary>
    private float strongTime;

    public GameObject bonusPanel;

	void Start () {
        player = gameObject;
        controller = player.GetComponent<CharacterController>();
        gm = GameObject.Find("Config").GetComponent<ConfigGameLoader>();

        player.AddComponent<TouchController>();
        touch = player.GetComponent<TouchController>();

        sound = player.GetComponent<SoundManager>();

        NGUITools.SetActive(bonusPanel, false);

        strongTime = 0;

        setState(0);

        // While Tutorial is 1 the game waits. The first input stores 0 and hides the tutorial, so
        // later runs start unpaused.
        if (PlayerPrefs.GetInt("Tutorial") == 1)
        {
            pause = true;
        }
        else
        {
            pause = false;
        }
	}
	

	// Update is called once per frame
	void Update () {

        if (pause)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        PlayerPrefs.SetInt("Tutorial", 0);
                        PlayerPrefs.Save();
                        gm.hideTutorial();
                        pause = false;
                    }
                }
            }
            else
            {
                if (Input.anyKey)
                {
                    PlayerPrefs.SetInt("Tutorial", 0);
                    PlayerPrefs.Save();
                    gm.hideTutorial();
                    pause = false;
                }
            }

            return;
        }

        // Saves the distance and pumps from LocalInf for the menu, then loads it; returning keeps
        // this frame from moving the player.
        if (state == 6)
        {
            ///////////////// load new Scene
            PlayerPrefs.SetInt("GameMenu", 1);
            PlayerPrefs.SetInt("EffectMusic", 1);
            PlayerPrefs.SetInt("LocalDistance", GameObject.Find("Config").GetComponent<LocalInf>().getDistance());
            PlayerPrefs.SetInt("LocalPump", GameObject.Find("Config").GetComponent<LocalInf>().getPumps());
            PlayerPrefs.Save();
            Application.LoadLevel("SceneMainMenu");
            return;
        }

        if (state == 3)
        {
            // While the lose animation plays, Update stops here, so the player neither moves nor
            // falls; afterwards state 6 ends the run.
            if (animation.isPlaying)
                return;
            else
                setState(6);
        }

        if (strongTime > 0)
        {
            strongTime -= Time.deltaTime;
            if (strongTime <= 0)
            {
                /////////////////////// отключаем таймер
                NGUITools.SetActive(bonusPanel, false);
                strongTime = 0;
            }
        }

        ///////////// actions

        moveDirection = Vector3.forward * ForwardSpeed * Time.deltaTime;

        switch (touch.Move)
        {
            case TouchController.MoveType.DONT_MOVE:
                break;
            case TouchController.MoveType.MOVE_LEFT:
                moveDirection += Vector3.left * SideSpeed * Time.deltaTime;
                break;
            case TouchController.MoveType.MOVE_RIGHT:
                moveDirection += Vector3.right * SideSpeed * Time.deltaTime;
                break;
            default:
                Debug.Log("Not standard touch in TouchController");
                break;
        }

        PlayerMoveUp();

        controller.Move(moveDirection);
	}

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (state == 6)////////////// gameMenuReturn
        {
            return;
        }

        // Compares with ==, so this block runs only when collisionFlags is exactly CollidedBelow,
        // with no side or above flag set.
        if (controller.collisionFlags == CollisionFlags.CollidedBelow)
        {
            /////////// check GameLose
            if (state == 5)
            {
                setState(3);
                return;
            }

            ////////////////// check Grounded
            if (state == 2)////////////// jumpEnd
                setState(0);

            if (hit.gameObject.CompareTag("JumpPlato"))
            {
                // On a jump pad the climb is twice a normal one less one frame's step: 0.4 * 9.5 *
                // 2 = 7.6, minus 9.5/60 ≈ 0.16, gives about 7.44 units.
                currentJumpHeight = JumpHeight * JumpSpeed * 2 - JumpSpeed * Time.deltaTime;
                setState(1);
            }
        }

        /////////////// check Enemy collision
        if (hit.gameObject.CompareTag("Enemy"))
        {
            sound.PlayFight();
            // Each enemy is destroyed on contact so it hurts only once; strong mode halves the
            // loss from 40 to 20.
            Destroy(hit.gameObject);
            if (strongTime > 0)
                ChangeLife(-20);
            else
                ChangeLife(-40);
        }
        if (hit.gameObject.CompareTag("StaticEnemy"))
        {
            sound.PlayFight();
            Destroy(hit.gameObject);
            if (strongTime > 0)
                ChangeLife(-10);
            else
                ChangeLife(-20);
        }
        if (hit.gameObject.CompareTag("Tree"))
        {
            sound.PlayFight();
            // Trees remain but lose their tag, so each one does damage only on the first hit.
            hit.gameObject.tag = "Untagged";
            if (strongTime > 0)
                ChangeLife(-5);
            else
                ChangeLife(-10);
        }
    }

    private void PlayerMoveUp()
    {
        if (player.transform.position.y <= -5)
        {
            setState(6);
            return;
        }

        switch (state)
        {
            case 0:
                // A jump starts only on the ground, and the default climb is 0.4 * 9.5 = 3.8
                // units.
                if (touch.Jump && controller.isGrounded)
                {
                    currentJumpHeight = JumpHeight * JumpSpeed;
                    setState(1);
                }

                // Gravity here is a constant falling speed, 7 units per second by default, not an
                // acceleration.
                moveDirection += Vector3.down * gravity * Time.deltaTime;
                break;
            case 1:
                // Rising ignores gravity and counts down by the same step, so the climb equals
                // currentJumpHeight: 3.8 units take 0.4 seconds.
                moveDirection += Vector3.up * JumpSpeed * Time.deltaTime;
                currentJumpHeight -= JumpSpeed * Time.deltaTime;
                if (currentJumpHeight <= 0)
                {
                    setState(2);
                    currentJumpHeight = 0;
                }
                break;
            case 2:
            case 5:
                moveDirection += Vector3.down * gravity * Time.deltaTime;
                break;
        }
    }

    private void setState(int newState)
    {
        state = newState;
        switch (state)
        {
            case 0://////////// run State
                animation.CrossFade("run");
                break;
            case 1://////////// jumpStartState
                animation.CrossFade("StartJump");
                break;
            case 2://////////// JumpEndState
                animation.CrossFade("EndJump");
                break;
            case 3://////////// GameOverState
                sound.PlayCry();
                animation.CrossFade("LOSE");
                ForwardSpeed = 0;
                moveDirection += Vector3.back * 0.5f;
                break;
            case 4://////////// BeaforeGameOverState
                animation.CrossFade("jump-land");
                ForwardSpeed = 0;
                moveDirection += Vector3.back * 0.5f;
                // State 4 is never stored: it plays the landing animation and leaves 5 for
                // OnControllerColliderHit to turn into 3 on landing.
                state = 5;
                break;
        }
    }

    /// <summary>
    /// Once life reaches zero, a running player loses at once; from any other state the player goes
    /// through 4 and loses on landing.
    /// </summary>
    public void ChangeLife(float dLife)
    {
        gm.ChangeLife(dLife);
        if (gm.getLife() <= 0)
        {
            if (state == 0)
            {
                setState(3);
            }
            else
            {
                setState(4);
            }
        }
    }

    public void ActivateStrong()
    {
        // Strong mode lasts three seconds per stored BonusStrong level, so 2 gives 6 seconds; a
        // new pickup restarts the timer instead of adding to it.
        strongTime = PlayerPrefs.GetInt("BonusStrong") * 3;
        NGUITools.SetActive(bonusPanel, true);
    }
}
