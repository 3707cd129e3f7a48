/*
 * Serves fixed JSON from a local HttpListener to check ReadValue's string results, and checks that
 * a port with no listener makes it throw.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

public class WebApiReaderTests {
  [Fact]
  public void ReadsNumberFlagAndBoolFields() {
    string prefix = "http://127.0.0.1:" + Loopback.FreePort() + "/";
    using (HttpListener server = new HttpListener()) {
      server.Prefixes.Add(prefix);
      server.Start();
      Thread answer = new Thread(() => {
        // Answers exactly three requests, one per ReadValue call; the background flag keeps this
        // thread from holding the process open.
        for (int i = 0; i < 3; i++) {
          HttpListenerContext context = server.GetContext();
          byte[] body = Encoding.UTF8.GetBytes("{\"live\":1,\"viewers\":42,\"online\":true,\"name\":\"x\"}");
          context.Response.ContentType = "application/json";
          context.Response.OutputStream.Write(body, 0, body.Length);
          context.Response.Close();
        }
      });
      answer.IsBackground = true;
      answer.Start();

      WebApiReader reader = new WebApiReader();
      Assert.Equal(1, byte.Parse(reader.ReadValue(prefix + "channel", "live")));
      Assert.Equal(42, int.Parse(reader.ReadValue(prefix + "channel", "viewers")));
      // Convert.ToString gives True for the JSON true, which bool.Parse accepts.
      Assert.True(bool.Parse(reader.ReadValue(prefix + "channel", "online")));
    }
  }

  [Fact]
  public void ThrowsForAnUnreachableUrl() {
    WebApiReader reader = new WebApiReader();
    // FreePort released the port, so normally nothing listens there and the download fails.
    Assert.ThrowsAny<Exception>(() => reader.ReadValue("http://127.0.0.1:" + Loopback.FreePort() + "/", "viewers"));
  }
}
