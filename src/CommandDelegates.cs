using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// These delegates let runtime code reach asset lookups without a direct dependency.
/// </summary>
public delegate string GetAssetPathDelegate( Object asset );
public delegate Object LoadAssetDelegate( string path, Type type );
/// <summary>
/// The parameter names are swapped against the delegate names, so go by the delegate name.
/// </summary>
public delegate string PathFromGUIDDelegate(string path);
public delegate string GUIDFromPathDelegate(string guid);
