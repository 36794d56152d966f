// Asset stand-in (not the real touch-area helper): a screen area that reports pointer drags inside it.
using UnityEngine;

public enum TouchPosition { TopLeft, TopRight, BottomLeft, BottomRight }

public class TouchScreenVal
{
	Rect area;
	TouchPosition anchor;
	bool dragging;
	Vector2 last;

	// area is measured from the anchor corner of the screen.
	public TouchScreenVal(Rect area, TouchPosition anchor)
	{
		this.area = area;
		this.anchor = anchor;
	}

	// The pointer's move since the last call while button 0 is held inside the area, else zero.
	public Vector2 OnDragDirection(bool enable)
	{
		Vector2 pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		if (!enable || !Input.GetMouseButton(0) || !ScreenRect().Contains(pos))
		{
			dragging = false;
			return Vector2.zero;
		}
		Vector2 delta = dragging ? pos - last : Vector2.zero;
		last = pos;
		dragging = true;
		return delta;
	}

	// Nothing is drawn: the area is invisible.
	public void Draw()
	{
	}

	// The area in pointer coordinates (origin bottom left).
	Rect ScreenRect()
	{
		bool right = anchor == TouchPosition.TopRight || anchor == TouchPosition.BottomRight;
		bool top = anchor == TouchPosition.TopLeft || anchor == TouchPosition.TopRight;
		float x = right ? Screen.width - area.x - area.width : area.x;
		float y = top ? Screen.height - area.y - area.height : area.y;
		return new Rect(x, y, area.width, area.height);
	}
}
