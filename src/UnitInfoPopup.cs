using UnityEngine;

/// <summary>
/// Information pop-up of a unit placed on the stage; while one is open the option pop-up does not
/// resume the stage.
/// </summary>
public class UnitInfoPopup : MonoBehaviour {
}
