// Stand-in for the UI panel plug-in: a panel's show transition activates its object.
using UnityEngine;

public class UIPanelManager : MonoBehaviour
{
	public enum SHOW_MODE { SHOW }
}

public class UIPanel : MonoBehaviour
{
	public void StartTransition(UIPanelManager.SHOW_MODE mode)
	{
		gameObject.active = true;
	}
}
