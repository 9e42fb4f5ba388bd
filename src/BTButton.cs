/// <summary>
/// The game's own button: an EZ GUI button under the game's name, so its views can tell it apart
/// from the plug-in's.
/// </summary>
public class BTButton : UIButton {
}
