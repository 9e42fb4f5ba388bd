/*
 * Declares four delegate types for mapping assets, paths and GUIDs and for loading assets.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public delegate string GetAssetPathDelegate( Object asset );
/// <summary>
/// Same signature as AssetLoaderDelegate, but a separate delegate type, so one cannot be assigned
/// to the other without wrapping.
/// </summary>
public delegate Object LoadAssetDelegate( string path, Type type );
public delegate string PathFromGUIDDelegate(string guid);
public delegate string GUIDFromPathDelegate(string path);
