/*
 * Exposes the marker group's RectTransform, fetched on first access and cached; RequireComponent
 * makes sure the object has one.
 */
using UnityEngine;

[RequireComponent(typeof(UnityEngine.RectTransform))]
[AddComponentMenu("MiniMap/Marker Group")]
public class MarkerGroup : MonoBehaviour
{
    UnityEngine.RectTransform _rectTransform;

    public UnityEngine.RectTransform MarkerGroupRect
    {
        get
        {
            if (!_rectTransform)
            {
                _rectTransform = GetComponent<UnityEngine.RectTransform>();
            }
            return _rectTransform;
        }
    }
        
}
