/*
 * Turns the wheel by dragging while rotateProcess is set, and exposes its BoxCollider so the
 * fortune window can enable or disable it.
 */
using System.Reflection;
using UnityEngine;
using AdSystem;

[Obfuscation (Exclude=true)]
public class FortuneWheelHandler : MonoBehaviour
{
	public GUIWheelOfFortuneHandler    GUIFortuneHandler;
	bool	_rotateProcess;
	bool	rotateProcess
	{
		set
		{
			_rotateProcess = value;
		}
		get
		{
			return _rotateProcess;
		}
	}
	float	startAngle;
	internal BoxCollider _BoxCollider;
	float	deltaTime;



	void Awake()
	{
		_BoxCollider = transform.GetComponent<BoxCollider> ();
		_BoxCollider.isTrigger = false;
		angl = transform.localEulerAngles.z;
	}
	
	[Obfuscation (Exclude=true)]
	public bool leftRotate;
	float angl;

	[Obfuscation (Exclude=true)]
	void OnDrag(Vector2 delta)
	{
		if (!rotateProcess)
			return;

		// Drags whose world point, divided by the constant, has a y below zero are ignored.
		Vector3 pos = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos) / 0.004166667f;
		if (pos.y < 0)
			return; 
		
		leftRotate = delta.x < 0;
		float upAngle = Vector2.Angle(Vector3.right, (transform.localPosition - pos).normalized);
		
		Vector3 localRotation = transform.localEulerAngles;
		// The angle between the right axis and the pointer-to-wheel direction is subtracted from
		// startAngle when the pointer is above the wheel, and added otherwise.
		localRotation.z = pos.y > transform.localPosition.y ? startAngle - upAngle : startAngle + upAngle;
		
		transform.localEulerAngles = localRotation;
	}
}
