// A plain stand-in for the Unity engine, written from this project's calls.
// Reads a prefab: a JSON object tree into an inert template.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Prefabs here are JSON trees whose fields name other objects by their path below the root,
	/// unlike Unity's YAML prefab files, which link objects by file IDs; fields are set only after
	/// the whole tree is built, so a path may name an object declared later in the file.
	/// </summary>
	static class Prefab
	{
		internal static GameObject Load(string file)
		{
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
			{
				List<KeyValuePair<Component, JsonElement>> fields = new List<KeyValuePair<Component, JsonElement>>();
				GameObject root = Build(doc.RootElement, null, file, fields);
				foreach (KeyValuePair<Component, JsonElement> entry in fields)
					foreach (JsonProperty p in entry.Value.EnumerateObject())
						SetMember(entry.Key, p.Name, p.Value, root, file);
				return root;
			}
		}

		static GameObject Build(JsonElement e, Transform parent, string file, List<KeyValuePair<Component, JsonElement>> fields)
		{
			JsonElement v;
			GameObject go = new GameObject(e.TryGetProperty("name", out v) ? v.GetString() : "GameObject", true);
			if (e.TryGetProperty("tag", out v)) go.tag = v.GetString();
			if (e.TryGetProperty("layer", out v)) go.layer = v.GetInt32();
			if (e.TryGetProperty("active", out v)) go.m_activeSelf = v.GetBoolean();
			if (e.TryGetProperty("position", out v)) go.m_transform.localPosition = (Vector3)Convert(v, typeof(Vector3), null, file);
			if (e.TryGetProperty("scale", out v)) go.m_transform.localScale = (Vector3)Convert(v, typeof(Vector3), null, file);
			if (parent != null) { go.m_transform.m_parent = parent; parent.m_children.Add(go.m_transform); }
			if (e.TryGetProperty("components", out v))
			{
				foreach (JsonProperty p in v.EnumerateObject())
				{
					string typeName = p.Name.Split('#')[0];
					Type type = Player.FindType(typeName);
					if (type == null || !typeof(Component).IsAssignableFrom(type))
						throw new InvalidDataException(file + ": unknown component " + typeName);
					Component c = type == typeof(Transform) ? go.m_transform : go.AddComponent(type);
					fields.Add(new KeyValuePair<Component, JsonElement>(c, p.Value));
				}
			}
			if (e.TryGetProperty("children", out v))
				foreach (JsonElement child in v.EnumerateArray()) Build(child, go.m_transform, file, fields);
			return go;
		}

		static void SetMember(object target, string name, JsonElement value, GameObject root, string file)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Cloner.Fields);
				if (f != null) { f.SetValue(target, Convert(value, f.FieldType, root, file)); return; }
				PropertyInfo p = t.GetProperty(name, Cloner.Fields);
				if (p != null && p.CanWrite) { p.SetValue(target, Convert(value, p.PropertyType, root, file)); return; }
			}
			throw new InvalidDataException(file + ": " + target.GetType().Name + " has no field " + name);
		}

		static object Convert(JsonElement v, Type type, GameObject root, string file)
		{
			if (v.ValueKind == JsonValueKind.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
			if (type == typeof(bool)) return v.GetBoolean();
			if (type.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString()) : Enum.ToObject(type, v.GetInt32());
			if (type.IsPrimitive) return System.Convert.ChangeType(v.GetDouble(), type);
			if (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Color) || type == typeof(Quaternion) || type == typeof(Rect))
			{
				float[] n = new float[4];
				int i = 0;
				foreach (JsonElement x in v.EnumerateArray()) n[i++] = x.GetSingle();
				if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
				if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n[2]);
				if (type == typeof(Color)) return new Color(n[0], n[1], n[2], i > 3 ? n[3] : 1f);
				if (type == typeof(Rect)) return new Rect(n[0], n[1], n[2], n[3]);
				return new Quaternion(n[0], n[1], n[2], n[3]);
			}
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				Transform t = v.GetString() == "" ? root.m_transform : root.m_transform.Find(v.GetString());
				if (t == null) throw new InvalidDataException(file + ": no object at path " + v.GetString());
				if (type == typeof(GameObject)) return t.m_gameObject;
				Component c = t.m_gameObject.GetComponent(type);
				if (c == null) throw new InvalidDataException(file + ": no " + type.Name + " at path " + v.GetString());
				return c;
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				// An asset field gets a new, empty object of that type that carries only the given
				// name, whereas Unity links the real asset with its contents.
				Object asset = (Object)Activator.CreateInstance(type, true);
				asset.name = v.GetString();
				return asset;
			}
			if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
			{
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				List<object> items = new List<object>();
				foreach (JsonElement x in v.EnumerateArray()) items.Add(Convert(x, element, root, file));
				if (type.IsArray)
				{
					Array a = Array.CreateInstance(element, items.Count);
					for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
					return a;
				}
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in items) list.Add(item);
				return list;
			}
			if (v.ValueKind == JsonValueKind.Object)
			{
				object record = type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : RuntimeHelpers.GetUninitializedObject(type);
				foreach (JsonProperty p in v.EnumerateObject()) SetMember(record, p.Name, p.Value, root, file);
				return record;
			}
			throw new InvalidDataException(file + ": cannot read " + v.GetRawText() + " as " + type.Name);
		}
	}
}
