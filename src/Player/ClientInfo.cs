// What the client knows of the server.
public class ClientInfo
{
	public ServerInfo serverInfo;

	/// <summary>
	/// Replaces the reference; null is kept as given.
	/// </summary>
	public void setServerInfo(ServerInfo serverInfo)
	{
		this.serverInfo = serverInfo;
	}
}
