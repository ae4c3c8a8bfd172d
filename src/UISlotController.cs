using UnityEngine;

public class UISlotController : MonoBehaviour
{
	public static event System.Action OnSpinEvent;

	void OnClick()
	{
		if (OnSpinEvent != null)
			OnSpinEvent();
	}
}
