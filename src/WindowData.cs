using System;
using System.Collections.Generic;

public class WindowData
{
	public Dictionary<string, string> parametrs;
	public object returnParametrs = false;
	public Action<WindowData> onClose;
}
