/*
 * Holds the four corners of a rectangle in 3D, built from three corners or a Rect, and moves all
 * four through a matrix.
 */
using UnityEngine;

public struct Rect3D
{
	public Vector3 topLeft, topRight, bottomLeft, bottomRight;

	public Rect3D(Vector3 tl, Vector3 tr, Vector3 bl) {
		FromPoints(tl, tr, bl);
	}
	public Rect3D(Rect r) {
		FromRect(r);
	}
	public void FromPoints(Vector3 tl, Vector3 tr, Vector3 bl) {
		topLeft = tl;
		topRight = tr;
		bottomLeft = bl;
		// Completes a parallelogram: tl(0,1,0), tr(2,1,0), bl(0,0,0) give br = (2,1,0) + (0,-1,0)
		// = (2,0,0).
		bottomRight = tr + (bl - tl);
	}
	public void FromRect(Rect r) {
		// y + height is taken as the top edge, and every corner lies at z = 0.
		FromPoints(new Vector3(r.x, r.y + r.height, 0f), new Vector3(r.x + r.width, r.y + r.height, 0f), new Vector3(r.x, r.y, 0f));
	}
	public void MultFast(Matrix4x4 matrix) {
		topLeft = matrix.MultiplyPoint3x4(topLeft);
		topRight = matrix.MultiplyPoint3x4(topRight);
		bottomLeft = matrix.MultiplyPoint3x4(bottomLeft);
		bottomRight = matrix.MultiplyPoint3x4(bottomRight);
	}
}
