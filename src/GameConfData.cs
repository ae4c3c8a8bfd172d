public class GameConfData
{
	public static GameConfData Instance = new GameConfData();
	public string m_AppName = "Slot Lobby";
	public string m_BundleAndroid = "com.example.slotlobby";
}
