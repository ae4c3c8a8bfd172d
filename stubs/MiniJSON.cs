// Stand-in of the MiniJSON library: LobbyHudHandler imports it and calls nothing.
namespace MiniJSON
{
	public static class Json
	{
	}
}
