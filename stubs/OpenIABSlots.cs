// Stand-in of the in-app store: the prices of its products as the store reports them, read from
// store_prices.txt ("product id = price" lines). It sells nothing.
namespace AdSystem
{
	public static class OpenIABSlots
	{
		public static Dictionary<string, string> formatted_prices = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "store_prices.txt"))
			.Select(l => l.Split(" = ", 2)).ToDictionary(p => p[0], p => p[1]);
	}
}
