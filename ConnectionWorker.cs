/*
 * Forwards bytes arriving on a TCP connection to an RTMP server through the native LibRtmp calls,
 * on its own named thread. The caller sets client, stream and targetUrl before Start. Run connects
 * an RTMP context and copies whatever the socket has available into it. It stops when the
 * connection drops, a stop is requested or a timeout occurs, then frees everything. Stop and Run
 * coordinate across threads through the stopRequested and finished flags.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

public sealed class ConnectionWorker {
  public TcpClient client;
  public NetworkStream stream;

  public bool stopRequested; // Stop flag
  public bool finished; // Finished flag

  public System.Threading.Thread worker;
  public string targetUrl;

  public ConnectionWorker(string name) {
    worker = new System.Threading.Thread(Run);
    worker.Name = name;
  }
  public void Run() {
    IntPtr rtmp;

    stopRequested = false; finished = false;

    // One pass forwards at most 99999 bytes, because each read is capped at this buffer's size; a
    // larger backlog drains over later passes.
    byte[] data = new byte[99999];

    rtmp = LibRtmp.RTMP_Alloc();
    if (rtmp == IntPtr.Zero) {
      finished = true;
      MessageBox.Show(ResourceStrings.GetString(305660857));
      return;
    }
    LibRtmp.RTMP_Init(rtmp);

    IntPtr url = Marshal.StringToHGlobalAnsi(targetUrl); // the context keeps pointers into it until it is freed
    LibRtmp.RTMP_SetupURL(rtmp, url);
    LibRtmp.RTMP_EnableWrite(rtmp);

    if (LibRtmp.RTMP_Connect(rtmp, IntPtr.Zero) == 0) {
      // Every exit from Run sets finished, because Stop spins until it is set and would otherwise
      // wait forever.
      LibRtmp.RTMP_Close(rtmp); LibRtmp.RTMP_Free(rtmp); Marshal.FreeHGlobal(url);
      finished = true;
      MessageBox.Show(ResourceStrings.GetString(305660833));
      return;
    }

    if (LibRtmp.RTMP_ConnectStream(rtmp, 0) == 0) {
      LibRtmp.RTMP_Close(rtmp); LibRtmp.RTMP_Free(rtmp); Marshal.FreeHGlobal(url);
      finished = true;
      MessageBox.Show(ResourceStrings.GetString(305660927));
      return;
    }

    while (LibRtmp.RTMP_IsConnected(rtmp)) {
      if (stopRequested) break;
      if (client.Available > 0) {
        int count = stream.Read(data, 0, Math.Min(client.Available, data.Length));
        try {
          if (LibRtmp.RTMP_IsTimedout(rtmp)) break;
          LibRtmp.RTMP_Write(rtmp, data, count);
        } catch { } finally { stream.Flush(); }
      }
      Thread.Sleep(1);
    }

    LibRtmp.RTMP_Close(rtmp);
    LibRtmp.RTMP_Free(rtmp);
    Marshal.FreeHGlobal(url);
    finished = true; stopRequested = false;
  }
  public void Start() {
    worker.Start();
  }
  public void Stop() {
    stopRequested = true;
    while (!finished) Thread.Sleep(1);
    finished = false;
    worker.Abort();
  }
}
