/*
 * Polls keyboard and mouse each frame into arrays indexed by InputKey, so other code reads logical
 * actions instead of key codes. Update first samples the held keys and derives an arrow vector. It
 * then compares them with the previous frame to produce the press edges that GetKeyDown returns.
 */
using UnityEngine;
using UnityEngine.UI;



public class InputMgr : ManagerBase<InputMgr>
{
    
	Vector2 InputMouse = new Vector2 ();
	/// <summary>
	/// Arrays are sized by MAX_NUMBER, so new keys must be added to the enum before MAX_NUMBER.
	/// </summary>
	bool[] inputKey = new bool[(int)InputKey.MAX_NUMBER];
    bool[] lastInputKey = new bool[(int)InputKey.MAX_NUMBER];
    bool[] inputKeyDown = new bool[(int)InputKey.MAX_NUMBER];
    Vector2 InputArrow = new Vector2 ();

    public InputMgr()
    {
    }

    public void ResetMouse(){
		InputMouse = Vector2.zero;
	}
	public Vector2 GetMouse(){
		return InputMouse;
	}
	public void SetMouse(Vector2 axis)
    {
		InputMouse = axis;
	}


	/// <summary>
	/// The cleared values last only until the next Update samples the keys again.
	/// </summary>
	public void ResetKey(){
		for (int i = 0; i < inputKey.Length; i++) {
			inputKey [i] = false;
		}
	}
	public bool GetKey(InputKey key){
		return inputKey [(int)key];
	}

	void SetKey(InputKey key,bool isDown){
		inputKey [(int)key] = isDown;
	}

	public Vector2 GetArrow(){
		return InputArrow;
	}

	void SetArrow(Vector2 a){
		InputArrow = a;
	}


    private float ParseAngle(float angle)
    {
        if (angle >= 180f)
        {
            angle -= 360f;
            return angle;
        }

        return angle;
    }

    protected override void Update()
    {
        UpdateKeysPC();
        updateKeyDown();
    }

    void UpdateKeysPC()
    {

        SetMouse(new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y")));

		// Each logical key is true while either of its bound keys or buttons is held.
		SetKey (InputKey.Left, Input.GetKey (KeyCode.A) || Input.GetKey (KeyCode.LeftArrow));
		SetKey (InputKey.Right, Input.GetKey (KeyCode.D) || Input.GetKey (KeyCode.RightArrow));
		SetKey (InputKey.Up, Input.GetKey (KeyCode.W) || Input.GetKey (KeyCode.UpArrow));
		SetKey (InputKey.Down, Input.GetKey (KeyCode.S) || Input.GetKey (KeyCode.DownArrow));

		SetKey (InputKey.Jump, Input.GetKey (KeyCode.Space));
		SetKey (InputKey.Shot, Input.GetMouseButton(0) || Input.GetKey (KeyCode.I));
		SetKey (InputKey.Accel, Input.GetMouseButton (1));
		SetKey (InputKey.Eject, Input.GetKey (KeyCode.Q));


		// Opposite directions cancel and the result is not normalized: Left with Right gives x =
		// 0, and Up with Right gives (1, 1).
		Vector2 a = new Vector2 ();

		if(GetKey(InputKey.Left)){
			a.x--;
		}
		if(GetKey(InputKey.Right)){
			a.x++;
		}
		if(GetKey(InputKey.Up)){
			a.y++;
		}
		if(GetKey(InputKey.Down)){
			a.y--;
		}

		SetArrow (a);
    }

	void updateKeyDown(){
        for (int i = 0; i < inputKey.Length; i++) {
            // A key counts as pressed only on its first held frame: held now and not held in the
            // previous frame.
            inputKeyDown[i] = !lastInputKey[i] && inputKey[i];
		}

		// Copied only after the edges are computed, so the next frame compares against this
		// frame's state.
		for (int i = 0; i < inputKey.Length; i++) {
            lastInputKey[i] = inputKey[i];
		}
	}

    public bool GetKeyDown(InputKey key){
		return inputKeyDown [(int)key];
	}







}
