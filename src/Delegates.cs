using System.Collections;

// General delegates used by most any Controllers
// Mainly button commands and common operations

public delegate void EZValueChangedDelegate(IUIObject obj);
public delegate void EZKeyboardCommitDelegate(IKeyFocusable control);
/// <summary>
/// The pointer is passed by ref, so a handler can change it in place for later handlers.
/// </summary>
public delegate void EZInputDelegate(ref POINTER_INFO ptr);
public delegate void EZDragDropDelegate(EZDragDropParams parms);
/// <summary>
/// Lets a caller hand over a coroutine body to be started later.
/// </summary>
public delegate IEnumerator CoroutineDelegate();

/// <summary>
/// Phases of a drag and drop; CancelDone comes after Cancelled.
/// </summary>
public enum EZDragDropEvent
{
    Begin,
    Update,
    DragEnter,
    DragExit,
    Cancelled,
    CancelDone,
    Dropped
}
