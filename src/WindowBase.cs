/*
 * Shows the data's "text" parameter in a window; OK or close passes the data to its close
 * callback, then destroys the window.
 */
using UnityEngine;

public class WindowBase : MonoBehaviour
{
	public EGameWindow type;
	public UILabel labelText;
	WindowData m_data;

	internal void init(WindowData data)
	{
		m_data = data;
		if (labelText != null && data.parametrs != null && data.parametrs.ContainsKey("text"))
			labelText.text = data.parametrs["text"];
	}

	// Hands the data to the close callback and destroys the window.
	public void hide()
	{
		if (m_data.onClose != null)
			m_data.onClose(m_data);
		Destroy(gameObject);
	}

	void on_button_ok()
	{
		// Set before hide so the close callback can tell OK from close.
		m_data.returnParametrs = true;
		hide();
	}

	void on_button_close()
	{
		hide();
	}
}
