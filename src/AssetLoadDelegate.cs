/*
 * Declares AssetLoaderDelegate, which takes a path and a Type and returns a loaded Unity Object.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public delegate Object AssetLoaderDelegate(string path,Type type);
