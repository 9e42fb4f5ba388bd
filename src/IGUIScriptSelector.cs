using UnityEngine;

/// <summary>
/// Draws a selector for a script and method, passing the method name back through ref.
/// </summary>
public interface IGUIScriptSelector
{
    MonoBehaviour DrawScriptSelection( MonoBehaviour script, ref string method );
}
