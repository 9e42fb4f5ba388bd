// A plain stand-in for the tween plug-in, written from this project's calls.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// MoveTo moves an object in a straight line over game time (by "time", or by "speed" units a
/// second) to "position" (a Vector3 or a Transform), sending "onstart" when it starts and
/// "oncomplete" when it arrives, by name, to the moved object. A new MoveTo replaces the running one.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear
	}

	Hashtable m_args;
	bool m_running;
	bool m_started;
	bool m_paused;
	Vector3 m_from;
	Vector3 m_to;
	float m_duration;
	float m_time;
	int m_run;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>();
		if (tween == null)
			tween = target.AddComponent<iTween>();
		tween.m_args = args;
		tween.m_run++;
		tween.m_running = true;
		tween.m_started = false;
		tween.m_paused = false;
	}

	/// <summary>Called every frame: moves the object part of the way to "position", as much as would take "time" seconds in all.</summary>
	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		float time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		float step = time > 0f ? Mathf.Clamp01(Time.deltaTime / time) : 1f;
		t.position = Vector3.Lerp(t.position, Position(args["position"]), step);
	}

	public static void Pause(GameObject target)
	{
		iTween tween = target.GetComponent<iTween>();
		if (tween != null)
			tween.m_paused = true;
	}

	public static void Resume(GameObject target)
	{
		iTween tween = target.GetComponent<iTween>();
		if (tween != null)
			tween.m_paused = false;
	}

	public static void Stop(GameObject target)
	{
		iTween tween = target.GetComponent<iTween>();
		if (tween != null)
			tween.m_running = false;
	}

	/// <summary>Path gizmos are an editor drawing; the host draws nothing.</summary>
	public static void DrawLineGizmos(Transform[] path)
	{
	}

	static Vector3 Position(object value)
	{
		Transform t = value as Transform;
		return t != null ? t.position : (Vector3)value;
	}

	void Update()
	{
		if (!m_running || m_paused)
			return;
		if (!m_started)
		{
			m_started = true;
			m_from = transform.position;
			m_to = Position(m_args["position"]);
			m_time = 0f;
			m_duration = m_args.Contains("time") ? Convert.ToSingle(m_args["time"])
				: Vector3.Distance(m_from, m_to) / Convert.ToSingle(m_args["speed"]);
			int run = m_run;
			Send("onstart");
			if (run != m_run || !m_running)
				return;
		}
		m_time += Time.deltaTime;
		float t = m_duration > 0f ? Mathf.Clamp01(m_time / m_duration) : 1f;
		transform.position = Vector3.Lerp(m_from, m_to, t);
		if (t < 1f)
			return;
		m_running = false;
		Send("oncomplete");
	}

	void Send(string key)
	{
		string method = m_args[key] as string;
		if (method != null)
			SendMessage(method, SendMessageOptions.DontRequireReceiver);
	}
}
