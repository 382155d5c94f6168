// Stand-in for the preview-screen utility plug-in: getObjectBounds is the screen rectangle that an object's
// UI rectangles cover (their size times their scale), children included.
using UnityEngine;

public static class PreviewScreenUtil
{
	public static Rect getObjectBounds(GameObject go)
	{
		float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
		Add(go.transform, ref minX, ref minY, ref maxX, ref maxY);
		return minX > maxX ? new Rect(0, 0, 0, 0) : new Rect(minX, minY, maxX - minX, maxY - minY);
	}

	static void Add(Transform t, ref float minX, ref float minY, ref float maxX, ref float maxY)
	{
		RectTransform r = t as RectTransform;
		if (r != null)
		{
			Vector3 s = r.lossyScale, p = r.position;
			float w = r.sizeDelta.x * Mathf.Abs(s.x), h = r.sizeDelta.y * Mathf.Abs(s.y);
			minX = Mathf.Min(minX, p.x - w / 2); maxX = Mathf.Max(maxX, p.x + w / 2);
			minY = Mathf.Min(minY, p.y - h / 2); maxY = Mathf.Max(maxY, p.y + h / 2);
		}
		foreach (Transform c in t) Add(c, ref minX, ref minY, ref maxX, ref maxY);
	}
}
