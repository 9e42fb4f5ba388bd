using UnityEngine;

/// <summary>
/// Information pop-up of a hero placed on the stage; while one is open the option pop-up does not
/// resume the stage.
/// </summary>
public class HeroUnitInfoPopup : MonoBehaviour {
}
