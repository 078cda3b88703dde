// Stand-in for the GUIQuad GUI plug-in: GUIQuadObj is a button's quad with the screen rect the
// host gives it; GUIQuadMgr, on a menu's root, sends onGUIDown to the quads under it that a
// touch begins on.
using System.Collections.Generic;
using UnityEngine;

public class GUIQuadObj : MonoBehaviour
{
	public bool Visible = true;
	public bool Enabled = true;
	public Rect rect;
}

public class GUIQuadMgr : MonoBehaviour
{
	void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase != TouchPhase.Began)
				continue;
			List<GUIQuadObj> pressed = new List<GUIQuadObj>();
			Collect(transform, touch.position, pressed);
			foreach (GUIQuadObj quad in pressed)
				quad.SendMessage("onGUIDown", touch);
		}
	}

	static void Collect(Transform parent, Vector2 point, List<GUIQuadObj> pressed)
	{
		foreach (Transform child in parent.children)
		{
			GUIQuadObj quad = child.GetComponent(typeof(GUIQuadObj)) as GUIQuadObj;
			if (quad != null && child.gameObject.active && quad.Visible && quad.Enabled && quad.rect.Contains(point))
				pressed.Add(quad);
			Collect(child, point, pressed);
		}
	}
}
