/// <summary>
/// Keeps a host string and a connection flag in static fields shared by the whole program.
/// </summary>
public static class Server {
	public static string host;
	public static bool isConnect;
}
