/*
 * Copies bytes from InputStream to OutputStream on its own named thread until Stop is called or
 * the input ends; both streams must be set before Start.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

public sealed class TcpRelay {
  public NetworkStream InputStream;
  public NetworkStream OutputStream;
  public TcpClient Client;

  public bool stopRequested; // Stop flag

  public System.Threading.Thread worker;

  public TcpRelay(string name) {
    worker = new System.Threading.Thread(Run);
    worker.Name = name;
  }
  public void Run() {
    byte[] data = new byte[65536];
    try {
      while (!stopRequested) {
        // The read is polled every millisecond rather than waited on, so a stop request is seen
        // even while no data arrives.
        IAsyncResult read = InputStream.BeginRead(data, 0, data.Length, null, null);
        while (!read.IsCompleted) {
          if (stopRequested) return;
          Thread.Sleep(1);
        }
        int count = InputStream.EndRead(read);
        if (count == 0) break; // the input has ended
        OutputStream.Write(data, 0, count);
      }
    } catch (IOException) { } catch (ObjectDisposedException) { }
  }
  public void Start() {
    worker.Start();
  }
  public void Stop() {
    stopRequested = true;
    worker.Join();
  }
}
