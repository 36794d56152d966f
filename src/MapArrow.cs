/*
 * Rotates the arrow's RectTransform to a given world rotation; the transform is looked up once and
 * cached, with an error logged if the object has none.
 */
using UnityEngine;

[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour {
	UnityEngine.RectTransform _arrowRect;
	
	public UnityEngine.RectTransform ArrowRect {
		get {
			if (! _arrowRect) {
				_arrowRect = GetComponent<UnityEngine.RectTransform>();
				if (! _arrowRect) {
					Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
				}
			}
			return _arrowRect;
		}
	}

    public void rotate (Quaternion quat)
    {
        ArrowRect.rotation = quat;
    }
}
