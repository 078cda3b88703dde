// Stand-in for the on-screen joystick plug-in: while a touch is held inside its screen rect,
// position is the offset from the rect's centre over its half size, at most length 1.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Rect rect;

	public Vector2 position
	{
		get
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Vector2 p = Input.GetTouch(i).position;
				if (!rect.Contains(p))
					continue;
				Vector2 offset = new Vector2((p.x - rect.center.x) / (rect.width / 2), (p.y - rect.center.y) / (rect.height / 2));
				float length = offset.magnitude;
				return length > 1 ? new Vector2(offset.x / length, offset.y / length) : offset;
			}
			return Vector2.zero;
		}
	}
}
