using UnityEngine;

/// <summary>
/// The circle that shows a unit's attack range: its picture has radius m_baseRadius at scale 1,
/// so setting Range scales it to that radius.
/// </summary>
public class RangeCircle : MonoBehaviour
{
	public float m_baseRadius = 100f;

	private float m_range;

	public float Range
	{
		get { return m_range; }
		set
		{
			m_range = value;
			float scale = value / m_baseRadius;
			transform.localScale = new Vector3(scale, scale, 1f);
		}
	}
}
