public class ClientInfo
{
	public void setServerInfo(ServerInfo serverInfo) { }
}
