using System;
using System.Collections.Generic;
using UnityEngine;

// Holds one window prefab per EGameWindow and opens copies of them under itself.
public class WindowManager : MonoBehaviour
{
	[SerializeField] private	WindowBase[]	m_windows;
	static WindowManager instance;

	void Awake()
	{
		instance = this;
	}

	public static void show_window(EGameWindow type)
	{
		show_modal_window(type, null, null);
	}

	public static void show_modal_window(EGameWindow type, Dictionary<string, string> parametrs, Action<WindowData> onClose)
	{
		WindowBase window = Instantiate(Array.Find(instance.m_windows, w => w.type == type));
		window.transform.parent = instance.transform;
		window.init(new WindowData { parametrs = parametrs, onClose = onClose });
		window.gameObject.SetActive(true);
	}
}
