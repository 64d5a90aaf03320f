using UnityEngine;

public class ButtonInfo{

	/// <summary>
	/// Shared by every button so that only one press is handled at a time on touch devices.
	/// </summary>
	public static bool ClickAble = true;
	/// <summary>
	/// The button currently held down, or null when no finger or mouse press is on a button.
	/// </summary>
	public static GameObject CurrentButton;




}
