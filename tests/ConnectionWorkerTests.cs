/*
 * Runs a local nginx RTMP server, feeds a ConnectionWorker a generated FLV stream over a loopback
 * TCP pair and checks that the server's recording holds the stream's frames. Each run uses a fresh
 * temp folder and a free port, and nginx is killed and the folder deleted in finally even when an
 * assertion fails.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

public class ConnectionWorkerTests {
  // An FLV stream: header, then video key frames of 40000 bytes whose bodies begin with a marker.
  static byte[] Flv(byte[] marker) {
    List<byte> flv = new List<byte> { (byte)'F', (byte)'L', (byte)'V', 1, 1, 0, 0, 0, 9, 0, 0, 0, 0 };
    for (int frame = 0; frame < 5; frame++) {
      int size = 40000;
      // Timestamps run 0, 40, 80, 120 and 160 ms.
      int time = frame * 40;
      flv.AddRange(new byte[] { 9, (byte)(size >> 16), (byte)(size >> 8), (byte)size,
        (byte)(time >> 16), (byte)(time >> 8), (byte)time, 0, 0, 0, 0, 0x12 });
      flv.AddRange(marker);
      // The body is one byte, the marker, then zeros, totalling size bytes; the trailing field is
      // 11 header bytes plus size, here 40011.
      flv.AddRange(new byte[size - 1 - marker.Length]);
      int tagSize = 11 + size;
      flv.AddRange(new byte[] { (byte)(tagSize >> 24), (byte)(tagSize >> 16), (byte)(tagSize >> 8), (byte)tagSize });
    }
    // Five tags of 11 + 40000 + 4 bytes plus the 13 leading bytes give 200088 bytes in all.
    return flv.ToArray();
  }

  static bool Contains(byte[] data, byte[] part) {
    for (int i = 0; i + part.Length <= data.Length; i++) {
      int j = 0;
      while (j < part.Length && data[i + j] == part[j]) j++;
      if (j == part.Length) return true;
    }
    return false;
  }

  [Fact]
  public void PublishesTheStreamToAnRtmpServer() {
    string folder = Path.Combine(Path.GetTempPath(), "rtmp-" + Guid.NewGuid().ToString("N"));
    Directory.CreateDirectory(folder);
    int port = Loopback.FreePort();
    string config = Path.Combine(folder, "nginx.conf");
    // The config template's FOLDER and PORT placeholders are replaced so each run uses its own
    // folder and port.
    File.WriteAllText(config, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nginx-rtmp.conf"))
      .Replace("FOLDER", folder).Replace("PORT", port.ToString()));
    Process nginx = Process.Start(new ProcessStartInfo("nginx", "-e stderr -p " + folder + " -c " + config) { UseShellExecute = false });
    try {
      // Waits up to 100 × 100 ms for nginx to accept connections.
      for (int i = 0; i < 100; i++) {
        try { new TcpClient("127.0.0.1", port).Close(); break; } catch (SocketException) { Thread.Sleep(100); }
      }

      TcpClient encoder, client;
      Loopback.Pair(out encoder, out client);

      ConnectionWorker worker = new ConnectionWorker("publisher under test");
      worker.client = client;
      worker.stream = client.GetStream();
      worker.targetUrl = "rtmp://127.0.0.1:" + port + "/live/test";
      worker.worker.IsBackground = true; // a failed connection waits on a message box

      // More than the worker's buffer is pending when it first reads.
      byte[] marker = System.Text.Encoding.ASCII.GetBytes("marker-of-this-test");
      byte[] flv = Flv(marker);
      encoder.GetStream().Write(flv, 0, flv.Length);
      // Waits up to a second for the written bytes to reach the client's socket.
      for (int i = 0; i < 100 && client.Available < flv.Length; i++) Thread.Sleep(10);
      Assert.True(client.Available > 99999, "only " + client.Available + " bytes are pending");
      worker.Start();

      string recorded = Path.Combine(folder, "test.flv");
      // Polls up to ten seconds for the recording to exist and contain the marker.
      for (int i = 0; i < 100 && !(File.Exists(recorded) && Contains(File.ReadAllBytes(recorded), marker)); i++) Thread.Sleep(100);
      Assert.True(worker.worker.IsAlive && !worker.finished, "the worker stopped: the connection failed");
      worker.Stop();
      Assert.True(File.Exists(recorded), "nothing was recorded");
      Assert.True(Contains(File.ReadAllBytes(recorded), marker), "the stream's frames were not recorded");
    } finally {
      nginx.Kill();
      nginx.WaitForExit();
      Directory.Delete(folder, true);
    }
  }
}
