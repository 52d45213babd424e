using UnityEngine;

/// <summary>
/// A value type: methods on a copy leave the original unchanged.
/// </summary>
public struct Rect3D
{
	public Rect3D(Vector3 tl, Vector3 tr, Vector3 bl) {
	}
	public Rect3D(Rect r) {
	}
	public void FromPoints(Vector3 tl, Vector3 tr, Vector3 bl) {
	}
	public void FromRect(Rect r) {
	}
	public void MultFast(Matrix4x4 matrix) {
	}
}
