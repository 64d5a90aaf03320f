/*
 * Moves the player along −x or −z, switching axis and scoring on each tap while the game is
 * running and the player has ground. Ground loss, reported by GroundChecker or found by a height
 * test, plays the death sound and calls GameOverState one second later.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {

	public static PlayerController Instance;
	private enum Direction {Up,Left};
	private Direction _Direction;

	public float Speed = 1;
	private float CurrentSpeed;
	
	private bool haveGround = true;
	private bool canMove;

	public float HardcoreMulti = 1f;


	// Use this for initialization
	void Start () {
		_Direction = Direction.Up;
		CurrentSpeed = Speed;

		// Hardcore doubles speed: with Speed 1 the player covers 2 units a second instead of 1.
		if(UI.Instance._HardcoreBtnStatus == UI.HardcoreBtnStatus.on)
		{
			HardcoreMulti = 2f;
		}
	
	}

	public PlayerController(){
		Instance = this;
	}

	// Update is called once per frame
	void Update () {




		if(haveGround && GameManager.Instance._GameStates == GameManager.GameStates.Run)
		{
			canMove = true;

			InputManager();
			GoundCheck();
		}

		// Once canMove is set it stays true here, so movement goes on after input and ground
		// checks stop.
		if(canMove)
		{
			MoveManager();
		}
	}

	public void ChangeMaterial(Material matColor){
		renderer.material = matColor; 
	}

	void InputManager(){
		// Every tap scores a point and switches between the two movement axes; a press on a button
		// (btnPause) is the button's, not a tap.
		if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.JoystickButton0) || (Input.GetMouseButtonDown(0) && ButtonInfo.CurrentButton == null))
		{
			GameManager.Instance.Scores++;
			SoundManager.Instance.InputKlick();
			switch(_Direction){
			case Direction.Up:
				_Direction = Direction.Left;
				break;
			case Direction.Left:
				_Direction = Direction.Up;
				break;
			}
		}


	}



	void MoveManager(){
		if(_Direction == Direction.Up)
		{
			transform.position += Vector3.left * CurrentSpeed*HardcoreMulti * Time.deltaTime;

		}
		
		else if(_Direction == Direction.Left)
		{
			transform.position += Vector3.back*CurrentSpeed*HardcoreMulti * Time.deltaTime;
		}
	}

	public void Grounded(bool grd){
		if(grd){
			haveGround = true;
		}

		else if (haveGround)
		{
			haveGround = false;
			SoundManager.Instance.PlayerDeath();
			StartCoroutine(WaitForGameOver());
			
		}
	}

	void GoundCheck(){
		// Below height 1.15 the player counts as fallen: the sprite is hidden, children are
		// detached and the body drops 100 units per second.
		if(transform.position.y >= 1.15f)
		{
			haveGround = true;
		}

		else
		{
			haveGround = false;
			
			SpriteRenderer holder = gameObject.GetComponentInChildren<SpriteRenderer>();
			holder.enabled = false;
			transform.DetachChildren();
			
			transform.position += Vector3.down * 100f * Time.deltaTime;
			SoundManager.Instance.PlayerDeath();
			StartCoroutine(WaitForGameOver());
		}
	}

	IEnumerator WaitForGameOver(){
		// WaitForSeconds counts scaled time, so this is one second of game time.
		yield return new WaitForSeconds(1f);
		GameManager.Instance.GameOverState();
	}

}
