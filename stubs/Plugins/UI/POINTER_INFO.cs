// A plain stand-in for the UI plug-in's pointer record, written from this project's calls.
// The host fills one in (evt = TAP, targetObj = the control, hitInfo.point = where on it) and passes
// it to the control's OnInput.
public struct POINTER_INFO
{
	public enum INPUT_EVENT
	{
		NO_CHANGE,
		TAP
	}

	public INPUT_EVENT evt;
	public IUIObject targetObj;
	public UnityEngine.RaycastHit hitInfo;
}
