/*
 * Checks that TcpRelay forwards bytes between two loopback connections, stops on request and ends
 * by itself when its input closes.
 */
using System.Net;
using System.Net.Sockets;
using Xunit;

public class TcpRelayTests {
  static TcpRelay Relay(out TcpClient source, out TcpClient target) {
    TcpClient input, output;
    // Data flows from source to input, through the relay, then from output to target.
    Loopback.Pair(out source, out input);
    Loopback.Pair(out output, out target);
    TcpRelay relay = new TcpRelay("relay under test");
    relay.InputStream = input.GetStream();
    relay.OutputStream = output.GetStream();
    relay.Client = output;
    relay.Start();
    return relay;
  }

  [Fact]
  public void CarriesBytesUntilStopped() {
    TcpClient source, target;
    TcpRelay relay = Relay(out source, out target);
    Assert.Equal("relay under test", relay.worker.Name);
    byte[] sent = { 1, 2, 3, 250 };
    source.GetStream().Write(sent, 0, sent.Length);
    byte[] received = new byte[4];
    int count = 0;
    // The timeout and the loop make a stuck relay fail rather than hang, and gather bytes that a
    // single Read may return only in part.
    target.ReceiveTimeout = 5000;
    while (count < 4) count += target.GetStream().Read(received, count, 4 - count);
    Assert.Equal(sent, received);

    relay.Stop();
    Assert.False(relay.worker.IsAlive);
  }

  [Fact]
  public void EndsWhenTheInputEnds() {
    TcpClient source, target;
    TcpRelay relay = Relay(out source, out target);
    source.Close();
    Assert.True(relay.worker.Join(5000));
  }
}
