/// <summary>
/// Callback signatures: asset lookup by path and type, a no-argument notice, string mapping.
/// </summary>
public delegate UnityEngine.Object LoadAssetDelegate(string path, System.Type type);

public delegate void OnEndCallback();

public delegate string PathFromGUIDDelegate(string path);
