/*
 * Helpers giving tests a free loopback port or a connected pair of TCP clients.
 */
using System.Net;
using System.Net.Sockets;

static class Loopback {
  public static int FreePort() {
    // Port 0 lets the system pick a free port; it is released again, so another socket could take
    // it before use.
    TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    listener.Start();
    int port = ((IPEndPoint)listener.LocalEndpoint).Port;
    listener.Stop();
    return port;
  }

  // Two connected ends of one loopback TCP connection.
  public static void Pair(out TcpClient a, out TcpClient b) {
    TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    listener.Start();
    a = new TcpClient();
    a.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
    b = listener.AcceptTcpClient();
    listener.Stop();
  }
}
