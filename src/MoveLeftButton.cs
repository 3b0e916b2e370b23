/*
 * On-screen left button for the button control mode. Each frame it checks the first one or two
 * touches, shifted to centre-origin coordinates. A touch inside a square around the button's local
 * position that has not ended or been canceled sets the player's TouchController.Move to
 * MOVE_LEFT. Outside Start it never writes DONT_MOVE, because TouchController clears Move when no
 * touch is down.
 */
using UnityEngine;

public class MoveLeftButton : MonoBehaviour {

    private float BX;
    private float BY;
    private float TX;
    private float TY;

    private float DTouchX;
    private float DTouchY;

    private TouchController touch;

    // Use this for initialization
    void Start()
    {
        touch = GameObject.Find("Player").GetComponent<TouchController>();
        touch.Move = TouchController.MoveType.DONT_MOVE;

        BX = transform.localPosition.x;
        BY = transform.localPosition.y;

        // Touch positions start at the lower-left corner, and subtracting half the rendering size
        // moves the origin to the centre. With 1136x640, a tap at (100, 100) becomes (-468, -220).
        DTouchX = -Display.main.renderingWidth / 2;
        DTouchY = -Display.main.renderingHeight / 2;

    }

    // Update is called once per frame
    void Update()
    {
        // Only touches 0 and 1 are tested; with three or more touches no case matches and nothing
        // is set.
        switch (Input.touchCount)
        {
            case 0:
                break;
            case 1:
                TX = Input.GetTouch(0).position.x + DTouchX;
                TY = Input.GetTouch(0).position.y + DTouchY;
                // The touch must be within 50 units of the button centre on each axis, which is a
                // 100 by 100 square.
                if ((Mathf.Abs(TX - BX) <= 50) && (Mathf.Abs(TY - BY) <= 50))
                {
                    if ((Input.GetTouch(0).phase != TouchPhase.Ended) &&
                        (Input.GetTouch(0).phase != TouchPhase.Canceled))
                    {
                        touch.Move = TouchController.MoveType.MOVE_LEFT;
                    }
                }
                break;
            // With two touches either one may press the button, so it still works while another
            // finger holds a different button.
            case 2:
                TX = Input.GetTouch(0).position.x + DTouchX;
                TY = Input.GetTouch(0).position.y + DTouchY;
                if ((Mathf.Abs(TX - BX) <= 50) && (Mathf.Abs(TY - BY) <= 50))
                {
                    if ((Input.GetTouch(0).phase != TouchPhase.Ended) &&
                        (Input.GetTouch(0).phase != TouchPhase.Canceled))
                    {
                        touch.Move = TouchController.MoveType.MOVE_LEFT;
                    }
                }

                TX = Input.GetTouch(1).position.x + DTouchX;
                TY = Input.GetTouch(1).position.y + DTouchY;
                if ((Mathf.Abs(TX - BX) <= 50) && (Mathf.Abs(TY - BY) <= 50))
                {
                    if ((Input.GetTouch(1).phase != TouchPhase.Ended) &&
                        (Input.GetTouch(1).phase != TouchPhase.Canceled))
                    {
                        touch.Move = TouchController.MoveType.MOVE_LEFT;
                    }
                }
                break;
        }
    }
}
