/*
 * Gives each test a fresh start. Start clears the engine and PlayerPrefs, seeds prefs from
 * "key=value" strings and builds the scene. Capture redirects the global Console output. Tests run
 * one at a time because all of this is shared static state.
 */
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's lobby scene anew and runs its commands, with no sleeping.
static class Lobby
{
	public static void Start(params string[] prefs)
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		foreach (string pref in prefs)
			PlayerPrefs.SetString(pref.Split('=')[0], pref.Split('=')[1]);
		Scene.Build();
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Scene.Run(command);
	}

	public static GameObject Find(string name) => GameObject.Find(name);
	public static string Text(string name) => Find(name).GetComponent<UILabel>().text;

	public static StringWriter Capture()
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		return output;
	}
}
