/*
 * Gives minimap code the radius of this Image's RectTransform, which is looked up once and then
 * cached.
 */
using UnityEngine;

[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(UnityEngine.UI.Image))]
public class InnerMap : MonoBehaviour {
	UnityEngine.RectTransform _innerMapRect;

	public UnityEngine.RectTransform InnerMapRect {
		get {
			if (! _innerMapRect) {
				_innerMapRect = GetComponent<UnityEngine.RectTransform>();
			}
			return _innerMapRect; 
		}
	}

	public float getMapRadius() {
		UnityEngine.Vector3[] Corners = new UnityEngine.Vector3[4];
		InnerMapRect.GetLocalCorners(Corners);
        // Corner 0 is the bottom-left in local space, so with a centred pivot its absolute x and y
        // are half the width and height; the smaller wins, so 200 by 100 gives 50.
        return (Mathf.Abs(Corners[0].x) < Mathf.Abs(Corners[0].y)) ? 
            Mathf.Abs(Corners[0].x) : Mathf.Abs(Corners[0].y); 
    }

}
