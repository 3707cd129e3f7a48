/*
 * Writes binary messages to one client over an outbound, message-mode named pipe. Open must run
 * first: it creates the pipe and its BinaryWriter, then blocks until a client connects. Every send
 * method writes through that writer. A message starts with an int code, such as 8 for process info
 * or 9 for dimensions, followed by its fields in a fixed order. Write failures are swallowed
 * everywhere except Ping, which reports them as false.
 */
using System.Text;
using System.IO;
using System.IO.Pipes;
using System;

sealed class PipeServer
{
  private int pipeIndex=0;
  private NamedPipeServerStream pipe = null;
  private BinaryWriter pipeW = null;

  public PipeServer(int index)
  {
    pipeIndex = index;
  }

  public void Open()
  {
    create_pipe();
    connect_pipe();
  }

  private void create_pipe()
  {
    // Create the named pipe.
    pipe = new NamedPipeServerStream(
      ResourceStrings.GetString(305660694),
      PipeDirection.Out,
      3,
      PipeTransmissionMode.Message);

    pipeW = new BinaryWriter(pipe);
  }

  private void connect_pipe()
  {
    // Wait until the client connects.
    pipe.WaitForConnection();

    Console.Write(ResourceStrings.GetString(305660676));
  }

  public bool Ping()
  {
    try
    {
      // A lone zero int serves as the probe; if the pipe is broken the write throws, which becomes
      // false.
      pipeW.Write(0);
    }
    catch (Exception) { return false; }
    return true;
  }

  public void Close()
  {
    pipe.Close();
  }

  public void SendProcessInfo(int index, int width, int height, int fps, int channel, string skey, string sarg, bool isPreview)
  {
    Console.Write(ResourceStrings.GetString(305660710) + index + ResourceStrings.GetString(305660748));

    try
    {
      pipeW.Write(8);
      pipeW.Write(index);
      pipeW.Write(width);
      pipeW.Write(height);
      pipeW.Write(fps);

      pipeW.Write(channel);

      pipeW.Write(skey);
      pipeW.Write(sarg);
      // The preview flag travels as a four-byte int, 1 or 0, rather than a one-byte bool, so the
      // reader must read it as an int.
      if (isPreview)
        pipeW.Write(1);
      else
        pipeW.Write(0);
    }
    catch (Exception) { }
  }

  public void SendValues(int index, int width, int height)
  {
    Console.Write(ResourceStrings.GetString(305660710) + index + ResourceStrings.GetString(305660748));

    try
    {
      pipeW.Write(9);
      pipeW.Write(index);
      pipeW.Write(width);
      pipeW.Write(height);
    }
    catch (Exception) { }
  }

  public void SendCode(int value)
  {
    try
    {
      pipeW.Write(value);
    }
    catch (Exception) { }
  }

  public void SendPair(int index, int flag)
  {
    try
    {
      pipeW.Write(index);
      pipeW.Write(flag);
    }
    catch (Exception) { }
  }

  public void SendText(int index, string str)
  {
    try
    {
      // Only codes 3 and 12 send anything, and any other index writes nothing. For code 3, a null
      // string sends the bare code 4 instead of the code plus text.
      if (index == 3)
      {
        if (str == null)
          pipeW.Write(4);
        else
        {
          pipeW.Write(index);
          pipeW.Write(str);
        }
      }
      else if (index == 12)
      {
        pipeW.Write(index);
        pipeW.Write(str);
      }
    }
    catch (Exception) { }
  }

  public void SendRecord(int index, int x, int y, int width, int height)
  {
    try
    {
      // Codes 5 and 11 both produce the index followed by x, y, width and height; any other index
      // writes nothing.
      if (index == 5)
      {
        pipeW.Write(index);
        pipeW.Write(x);
        pipeW.Write(y);
        pipeW.Write(width);
        pipeW.Write(height);
      }
      else if (index == 11)
      {
        pipeW.Write(index);
        pipeW.Write(x);
        pipeW.Write(y);
        pipeW.Write(width);
        pipeW.Write(height);
      }
    }
    catch (Exception) { }
  }
}
