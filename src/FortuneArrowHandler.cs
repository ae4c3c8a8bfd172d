/*
 * Swings a wheel pointer while another 2D collider stays in its trigger, and snaps it back with a
 * click sound when that collider leaves.
 */
using System.Reflection;
using UnityEngine;
using AdSystem;

[Obfuscation (Exclude=true)]
public class FortuneArrowHandler : MonoBehaviour
{
	internal bool	isTrigged;
	
	void OnTriggerStay2D(Collider2D other)
	{
		isTrigged = true;
		Vector3 selfPos = UICamera.currentCamera.WorldToScreenPoint(transform.position);
		Vector3 otherPos = UICamera.currentCamera.WorldToScreenPoint(other.transform.position);

		// Rotates only while the other collider is at or left of the arrow on screen; the z angle
		// is the negative of the angle from straight down.
		if (otherPos.x <= selfPos.x)
		{
			float upAngle = Vector2.Angle(Vector3.down, Vector3.Normalize(other.transform.position  - transform.position));
			transform.localEulerAngles = new Vector3(0, 0, -upAngle);
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{		
		isTrigged = false;
		SoundManager.PlayFX ("wheel_click", true, 0.94f, 1f);
		TweenRotation tmp = TweenRotation.Begin(gameObject,  0.1f, Quaternion.identity);
		tmp.from = new Vector3(0, 0, -42);
	}
}
