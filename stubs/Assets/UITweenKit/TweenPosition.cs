// Asset stand-in (not the real UI tween kit): moves its object from one local position to another while enabled.
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;
	float elapsed;

	// Each enabling plays the tween from the start.
	void OnEnable()
	{
		elapsed = 0f;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		transform.localPosition = Vector3.Lerp(from, to, t);
	}
}
