/*
 * Handles gamepad and keyboard menu input. Each frame it first moves a store cursor, dpad, between
 * 0 and 8. It then maps joystick buttons to UI.Instance actions according to GameManager's current
 * MenuStates. The cursor is shown by scaling the matching entry of item to 1.3 while the others go
 * back to 1. The same dpad value decides which OnItemNJoy runs when button 0 is pressed in the
 * store.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour {

	/// <summary>
	/// Cursor index, kept in 0–8 by dpadNav. A value outside that range set in the Inspector leaves
	/// _SelectedItem at its old value and makes store presses do nothing.
	/// </summary>
	public int dpad; 
	public int lastDpad;
	public enum SelectedItem{item0,item1,item2,item3,item4,item5,item6,item7,item8};
	/// <summary>
	/// Mirror of dpad as an enum; scaleIcon decides the highlight from this value, not from dpad
	/// directly.
	/// </summary>
	public SelectedItem _SelectedItem;
	/// <summary>
	/// Needs at least nine entries, because every branch of scaleIcon writes item[0] through
	/// item[8].
	/// </summary>
	public GameObject[] item; 

	// Use this for initialization
	void Start () {
		// Applies the highlight for the starting dpad before any input arrives.
		scaleIcon();	
	}
	
	// Update is called once per frame
	void Update () {
		// Navigation runs before the state checks, so left and right move the cursor in every menu
		// state, not only in the store.
		dpadNav();
		
		if(GameManager.Instance._MenuStates == GameManager.MenuStates.MainMenuUI)
		{
			// In the main menu at most one action fires per frame. The else-if order gives button
			// 0 priority, then buttons 2, 1 and 3.
			if(Input.GetKeyDown(KeyCode.JoystickButton0))
			{
				UI.Instance.OnPlayJoy();
			}

			else if(Input.GetKeyDown(KeyCode.JoystickButton2))
			{
				UI.Instance.OnHelpJoy();
			}

			else if(Input.GetKeyDown(KeyCode.JoystickButton1))
			{
				UI.Instance.OnStoreJoy();
			}

			else if(Input.GetKeyDown(KeyCode.JoystickButton3))
			{
				UI.Instance.OnHighscoreJoy();
			}

			else if(UI.Instance.HardcoremodeActive)
			{
				if(Input.GetKeyDown(KeyCode.Menu)  || Input.GetKeyDown(KeyCode.JoystickButton7))
				{
					UI.Instance.OnHardcoreJoy();
				}
			}
		}

		else if(GameManager.Instance._MenuStates == GameManager.MenuStates.GameOverUI)
		{
			// The game-over screen has its own return handler, while help, highscore and store
			// share OnMainMenujoy.
			if(Input.GetKeyDown(KeyCode.JoystickButton1))
			{
				UI.Instance.OnMainMenuGameOverJoy();
			}
		}

		else if(GameManager.Instance._MenuStates == GameManager.MenuStates.HelpUI)
		{
			if(Input.GetKeyDown(KeyCode.JoystickButton1))
			{
				UI.Instance.OnMainMenujoy();
			}
		}

		else if(GameManager.Instance._MenuStates == GameManager.MenuStates.HighscoreUI)
		{
			if(Input.GetKeyDown(KeyCode.JoystickButton1))
			{
				UI.Instance.OnMainMenujoy();
			}
		}

		else if(GameManager.Instance._MenuStates == GameManager.MenuStates.StoreUI)
		{
			// In the store, button 1 is checked first, so pressing buttons 1 and 0 in the same
			// frame only leaves the store.
			if(Input.GetKeyDown(KeyCode.JoystickButton1))
			{
				UI.Instance.OnMainMenujoy();
			}


			else if(Input.GetKeyDown(KeyCode.JoystickButton0))
			{
				// Button 0 acts on the item under the cursor; for example, from 0 two right
				// presses make dpad 2, so OnItem2Joy runs.
				if(dpad == 0)
				{
					UI.Instance.OnItem0Joy();
				}

				else if(dpad == 1)
				{
					UI.Instance.OnItem1Joy();
				}

				else if(dpad == 2)
				{
					UI.Instance.OnItem2Joy();
				}

				else if(dpad == 3)
				{
					UI.Instance.OnItem3Joy();
				}

				else if(dpad == 4)
				{
					UI.Instance.OnItem4Joy();
				}

				else if(dpad == 5)
				{
					UI.Instance.OnItem5Joy();
				}

				else if(dpad == 6)
				{
					UI.Instance.OnItem6Joy();
				}

				else if(dpad == 7)
				{
					UI.Instance.OnItem7Joy();
				}

				else if(dpad == 8)
				{
					// dpad 8 is the last slot; dpadNav never raises dpad past it.
					UI.Instance.OnItem8Joy();
				}
			}
		}
	}

	/// <summary>
	/// Left (arrow or joystick button 4) lowers dpad and right (arrow or button 5) raises it, one
	/// step per press. The guards stop it at 0 and 8, and left wins when both go down in the same
	/// frame. Each change reapplies the highlight.
	/// </summary>
	void dpadNav(){
		//pad Left
		if((Input.GetKeyDown(KeyCode.LeftArrow) ||Input.GetKeyDown(KeyCode.JoystickButton4)) && dpad > 0 )
		{
			dpad--;	
			scaleIcon();
			Debug.Log("dpad: "+dpad);
		}
		
		//pad Right 
		else if((Input.GetKeyDown(KeyCode.RightArrow) ||Input.GetKeyDown(KeyCode.JoystickButton5)) && dpad <8 )
		{
			dpad++;
			scaleIcon();
			Debug.Log("dpad: "+dpad);
			
		}
	}

	/// <summary>
	/// Works in two steps: it maps dpad onto _SelectedItem, then rescales all nine items from that
	/// enum.
	/// </summary>
	void scaleIcon(){
		if(dpad == 0)
		{
			_SelectedItem = SelectedItem.item0;
		}

		else if(dpad == 1)
		{
			_SelectedItem = SelectedItem.item1;
		}

		else if(dpad == 2)
		{
			_SelectedItem = SelectedItem.item2;
		}

		else if(dpad == 3)
		{
			_SelectedItem = SelectedItem.item3;
		}

		else if(dpad == 4)
		{
			_SelectedItem = SelectedItem.item4;
		}

		else if(dpad == 5)
		{
			_SelectedItem = SelectedItem.item5;
		}

		else if(dpad == 6)
		{
			_SelectedItem = SelectedItem.item6;
		}

		else if(dpad == 7)
		{
			_SelectedItem = SelectedItem.item7;
		}

		else if(dpad == 8)
		{
			_SelectedItem = SelectedItem.item8;
		}




		// Each branch writes all nine scales, so the old highlight is cleared without remembering
		// it; moving from 3 to 4 sets item[3] back to 1 and item[4] to 1.3.
		if(_SelectedItem == SelectedItem.item0)
		{
			item[0].transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			item[1].transform.localScale = new Vector3(1f,1f,1f);
			item[2].transform.localScale = new Vector3(1f,1f,1f);
			item[3].transform.localScale = new Vector3(1f,1f,1f);
			item[4].transform.localScale = new Vector3(1f,1f,1f);
			item[5].transform.localScale = new Vector3(1f,1f,1f);
			item[6].transform.localScale = new Vector3(1f,1f,1f);
			item[7].transform.localScale = new Vector3(1f,1f,1f);
			item[8].transform.localScale = new Vector3(1f,1f,1f);	
		}
		
		else if(_SelectedItem == SelectedItem.item1)
		{
			item[0].transform.localScale = new Vector3(1f,1f,1f);
			item[1].transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			item[2].transform.localScale = new Vector3(1f,1f,1f);
			item[3].transform.localScale = new Vector3(1f,1f,1f);
			item[4].transform.localScale = new Vector3(1f,1f,1f);
			item[5].transform.localScale = new Vector3(1f,1f,1f);
			item[6].transform.localScale = new Vector3(1f,1f,1f);
			item[7].transform.localScale = new Vector3(1f,1f,1f);
			item[8].transform.localScale = new Vector3(1f,1f,1f);
		}
		
		else if(_SelectedItem == SelectedItem.item2)
		{
			item[0].transform.localScale = new Vector3(1f,1f,1f);
			item[1].transform.localScale = new Vector3(1f,1f,1f);
			item[2].transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			item[3].transform.localScale = new Vector3(1f,1f,1f);
			item[4].transform.localScale = new Vector3(1f,1f,1f);
			item[5].transform.localScale = new Vector3(1f,1f,1f);
			item[6].transform.localScale = new Vector3(1f,1f,1f);
			item[7].transform.localScale = new Vector3(1f,1f,1f);
			item[8].transform.localScale = new Vector3(1f,1f,1f);	
		}
		
		else if(_SelectedItem == SelectedItem.item3)
		{
			item[0].transform.localScale = new Vector3(1f,1f,1f);
			item[1].transform.localScale = new Vector3(1f,1f,1f);
			item[2].transform.localScale = new Vector3(1f,1f,1f);
			item[3].transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			item[4].transform.localScale = new Vector3(1f,1f,1f);
			item[5].transform.localScale = new Vector3(1f,1f,1f);
			item[6].transform.localScale = new Vector3(1f,1f,1f);
			item[7].transform.localScale = new Vector3(1f,1f,1f);
			item[8].transform.localScale = new Vector3(1f,1f,1f);
		}
		
		else if(_SelectedItem == SelectedItem.item4)
		{
			item[0].transform.localScale = new Vector3(1f,1f,1f);
			item[1].transform.localScale = new Vector3(1f,1f,1f);
			item[2].transform.localScale = new Vector3(1f,1f,1f);
			item[3].transform.localScale = new Vector3(1f,1f,1f);
			item[4].transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			item[5].transform.localScale = new Vector3(1f,1f,1f);
			item[6].transform.localScale = new Vector3(1f,1f,1f);
			item[7].transform.localScale = new Vector3(1f,1f,1f);
			item[8].transform.localScale = new Vector3(1f,1f,1f);
		}
		
		else if(_SelectedItem == SelectedItem.item5)
		{
			item[0].transform.localScale = new Vector3(1f,1f,1f);
			item[1].transform.localScale = new Vector3(1f,1f,1f);
			item[2].transform.localScale = new Vector3(1f,1f,1f);
			item[3].transform.localScale = new Vector3(1f,1f,1f);
			item[4].transform.localScale = new Vector3(1f,1f,1f);
			item[5].transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			item[6].transform.localScale = new Vector3(1f,1f,1f);
			item[7].transform.localScale = new Vector3(1f,1f,1f);
			item[8].transform.localScale = new Vector3(1f,1f,1f);
		}
		
		else if(_SelectedItem == SelectedItem.item6)
		{
			item[0].transform.localScale = new Vector3(1f,1f,1f);
			item[1].transform.localScale = new Vector3(1f,1f,1f);
			item[2].transform.localScale = new Vector3(1f,1f,1f);
			item[3].transform.localScale = new Vector3(1f,1f,1f);
			item[4].transform.localScale = new Vector3(1f,1f,1f);
			item[5].transform.localScale = new Vector3(1f,1f,1f);
			item[6].transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			item[7].transform.localScale = new Vector3(1f,1f,1f);
			item[8].transform.localScale = new Vector3(1f,1f,1f);	
		}
		
		else if(_SelectedItem == SelectedItem.item7)
		{
			item[0].transform.localScale = new Vector3(1f,1f,1f);
			item[1].transform.localScale = new Vector3(1f,1f,1f);
			item[2].transform.localScale = new Vector3(1f,1f,1f);
			item[3].transform.localScale = new Vector3(1f,1f,1f);
			item[4].transform.localScale = new Vector3(1f,1f,1f);
			item[5].transform.localScale = new Vector3(1f,1f,1f);
			item[6].transform.localScale = new Vector3(1f,1f,1f);
			item[7].transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			item[8].transform.localScale = new Vector3(1f,1f,1f);
		}
		
		else if(_SelectedItem == SelectedItem.item8)
		{
			// The last branch mirrors the first: only item[8] is enlarged.
			item[0].transform.localScale = new Vector3(1f,1f,1f);
			item[1].transform.localScale = new Vector3(1f,1f,1f);
			item[2].transform.localScale = new Vector3(1f,1f,1f);
			item[3].transform.localScale = new Vector3(1f,1f,1f);
			item[4].transform.localScale = new Vector3(1f,1f,1f);
			item[5].transform.localScale = new Vector3(1f,1f,1f);
			item[6].transform.localScale = new Vector3(1f,1f,1f);
			item[7].transform.localScale = new Vector3(1f,1f,1f);
			item[8].transform.localScale = new Vector3(1.3f,1.3f,1.3f);
		}

	}
}
