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
  public string targetName;

  public ConnectionWorker(string name) {
    worker = new System.Threading.Thread(Run);
    worker.Name = name;
  }
  public void Run() {
    IntPtr ucontext = default(IntPtr);

    stopRequested = false; finished = false;

    byte[] data = new byte[99999];

    ucontext = g.sm();
    if (ucontext == IntPtr.Zero) {
      finished = true;
      MessageBox.Show(ResourceStrings.GetString(305660857));
      return;
    }
    g.ch(ucontext);

    IntPtr url = Marshal.StringToHGlobalAnsi(targetName); // the context keeps pointers into it until it is freed
    g.cg(ucontext, url);
    g.cj(ucontext);

    if (g.ch(ucontext, IntPtr.Zero) == 0) {
      g.ci(ucontext); g.cg(ucontext); Marshal.FreeHGlobal(url);
      finished = true;
      MessageBox.Show(ResourceStrings.GetString(305660833));
      return;
    }

    if (g.cg(ucontext, 0) == 0) {
      g.ci(ucontext); g.cg(ucontext); Marshal.FreeHGlobal(url);
      finished = true;
      MessageBox.Show(ResourceStrings.GetString(305660927));
      return;
    }

    while (g.so(ucontext)) {
      if (stopRequested) break;
      if (client.Available > 0) {
        int num = stream.Read(data, 0, Math.Min(client.Available, data.Length));
        try {
          if (g.sp(ucontext)) break;
          g.ch(ucontext, data, num);
        } catch { } finally { stream.Flush(); }
      }
      Thread.Sleep(1);
    }

    g.ci(ucontext);
    g.cg(ucontext);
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
