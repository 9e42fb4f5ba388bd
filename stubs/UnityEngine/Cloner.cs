// A plain stand-in for the Unity engine, written from this project's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>
	/// Instantiate: deep-copies a GameObject tree with its components. Serializable fields are copied,
	/// and those that point into the copied tree point into the copy. Fields of other types
	/// (dictionaries, delegates, ...) keep the value the new component starts with, as in Unity.
	/// </summary>
	static class Cloner
	{
		internal const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original is Component comp)
			{
				GameObject copy = (GameObject)Clone(comp.m_gameObject, position, rotation);
				return copy.GetComponents(comp.GetType())[Array.IndexOf(comp.m_gameObject.GetComponents(comp.GetType()), comp)];
			}
			if (!(original is GameObject go))
			{
				Object asset = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, asset, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
				asset.name = original.name + "(Clone)";
				return asset;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CopyStructure(go, null, map, pairs);
			root.name = go.name + "(Clone)";
			root.m_transform.localPosition = position ?? go.m_transform.position;
			root.m_transform.localRotation = rotation ?? go.m_transform.rotation;
			foreach (KeyValuePair<Component, Component> pair in pairs) CopyFields(pair.Key, pair.Value, map);
			foreach (GameObject created in root.ActiveSubtree())
				foreach (Component c in created.m_components.ToArray()) Player.Awaken(c);
			return root;
		}

		static GameObject CopyStructure(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.name, false);
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.m_activeSelf = src.m_activeSelf;
			Transform t = dst.m_transform;
			t.localPosition = src.m_transform.localPosition;
			t.localScale = src.m_transform.localScale;
			t.localRotation = src.m_transform.localRotation;
			if (parent != null) { t.m_parent = parent; parent.m_children.Add(t); }
			map[src] = dst;
			map[src.m_transform] = t;
			foreach (Component c in src.m_components)
			{
				if (c is Transform || c.m_destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.m_gameObject = dst;
				dst.m_components.Add(copy);
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in src.m_transform.m_children)
				if (!child.m_destroyed) CopyStructure(child.m_gameObject, t, map, pairs);
			return dst;
		}

		internal static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			for (Type type = src.GetType(); type != null && type != typeof(Object) && type != typeof(object); type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(Fields))
				{
					// Private fields are copied too, with or without [SerializeField], unlike
					// Unity, where Instantiate copies a private field only when it carries that
					// attribute.
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || f.IsLiteral) continue;
					object value;
					if (TryCopy(f.GetValue(src), f.FieldType, map, out value, 0)) f.SetValue(dst, value);
				}
			}
		}

		static bool TryCopy(object value, Type type, Dictionary<object, object> map, out object copy, int depth)
		{
			copy = value;
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)) return true;
			// Any struct is copied as it is, marked [Serializable] or not, unlike Unity, which
			// copies only structs it can serialize.
			if (type.IsValueType) return true;
			if (typeof(Delegate).IsAssignableFrom(type)) return false;
			// A null array, list or [Serializable] class stays null in the copy, unlike Unity,
			// whose serializer gives such a field an empty instance.
			if (value == null) return IsSerializable(type);
			if (value is Object o)
			{
				object mapped;
				if (map.TryGetValue(o, out mapped)) copy = mapped;
				return true;
			}
			if (depth > 8) return false;
			if (type.IsArray)
			{
				Type element = type.GetElementType();
				Array source = (Array)value, target = Array.CreateInstance(element, source.Length);
				for (int i = 0; i < source.Length; i++)
				{
					object item;
					target.SetValue(TryCopy(source.GetValue(i), element, map, out item, depth + 1) ? item : source.GetValue(i), i);
				}
				copy = target;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type element = type.GetGenericArguments()[0];
				IList target = (IList)Activator.CreateInstance(type);
				foreach (object element0 in (IList)value)
				{
					object item;
					target.Add(TryCopy(element0, element, map, out item, depth + 1) ? item : element0);
				}
				copy = target;
				return true;
			}
			if (value.GetType().IsDefined(typeof(SerializableAttribute), false))
			{
				object target = RuntimeHelpers.GetUninitializedObject(value.GetType());
				CopyFields(value, target, map);
				copy = target;
				return true;
			}
			return false;
		}

		static bool IsSerializable(Type type)
		{
			if (typeof(Object).IsAssignableFrom(type) || type.IsArray) return true;
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return true;
			return type.IsDefined(typeof(SerializableAttribute), false) && !type.IsGenericType;
		}
	}
}
