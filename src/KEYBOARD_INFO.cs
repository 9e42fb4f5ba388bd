using UnityEngine;

/// <summary>
/// Everything you need for a call to the iOS keyboard.   The properties are the same
/// as the properties for the iOS API Class TouchScreenKeyboard.   Googling "iOS
/// TouchScreenKeyboard" should bring up Apple's reference page.   Note that not all
/// the properties are implemented right now.
/// </summary>
public struct KEYBOARD_INFO
{
	/// <summary>
	/// Settings passed along for the touch keyboard.
	/// </summary>
	public TouchScreenKeyboardType type;
	public bool autoCorrect;
	public bool multiline;
	public bool secure;
	public bool alert;
	public bool hideInput;
	/// <summary>
	/// The number of extra characters in the textbox.
	/// </summary>
	public int insert;                // How many extra characters in the textbox
}
