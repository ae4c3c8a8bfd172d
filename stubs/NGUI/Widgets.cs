// Stand-in of the NGUI kit's widgets, camera, button message and localization: plain components
// that hold what the scripts set.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
	public void MakePixelPerfect() => transform.localScale = Vector3.one;
}

public class UITexture : MonoBehaviour
{
	public Material material;
}

public class UISlider : MonoBehaviour
{
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
	}

	public static Camera currentCamera;
	public static MouseOrTouch currentTouch = new MouseOrTouch();
	void Awake() => currentCamera = GetComponent<Camera>();
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	void OnClick() => target.SendMessage(functionName);
}

// Reads Resources/English.txt, "key = value" lines; a missing key gives the key.
public class Localization
{
	public static Localization instance = new Localization();
	Dictionary<string, string> m_values = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "English.txt"))
		.Select(l => l.Split(" = ", 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);

	public string Get(string key) => m_values.TryGetValue(key, out string value) ? value : key;
}
