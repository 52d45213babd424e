/*
 * Delegate types for GUID and asset-path lookups, asset loading, and UI value-change and
 * keyboard-commit callbacks.
 */
using System;

public delegate string GUIDFromPathDelegate(string guid);
public delegate string GetAssetPathDelegate(UnityEngine.Object asset);

public delegate UnityEngine.Object AssetLoaderDelegate(string path, System.Type type);

public delegate void EZValueChangedDelegate(IUIObject obj);
public delegate void EZKeyboardCommitDelegate(IKeyFocusable control);
