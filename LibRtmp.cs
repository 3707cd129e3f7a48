/*
 * Declares the librtmp.so.1 entry points with the C calling convention; every call after
 * RTMP_Alloc passes the handle it returned, and RTMP_Free ends that handle's use.
 */
using System;
using System.Runtime.InteropServices;

// librtmp, the RTMP client library, in the order ConnectionWorker calls it.
static class LibRtmp {
  const string Library = "librtmp.so.1";

  [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
  public static extern IntPtr RTMP_Alloc();

  [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
  public static extern void RTMP_Init(IntPtr r);

  /// <summary>
  /// The URL is a pointer to unmanaged memory, not a marshalled string, so the caller allocates it
  /// and decides how long it lives.
  /// </summary>
  [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
  public static extern int RTMP_SetupURL(IntPtr r, IntPtr url);

  [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
  public static extern void RTMP_EnableWrite(IntPtr r);

  [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
  public static extern int RTMP_Connect(IntPtr r, IntPtr packet);

  [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
  public static extern int RTMP_ConnectStream(IntPtr r, int seekTime);

  /// <summary>
  /// A bool return is marshalled by default as a 4-byte value, which matches an int returned from
  /// C.
  /// </summary>
  [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
  public static extern bool RTMP_IsConnected(IntPtr r);

  [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
  public static extern bool RTMP_IsTimedout(IntPtr r);

  [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
  public static extern int RTMP_Write(IntPtr r, byte[] buf, int size);

  /// <summary>
  /// Close ends the connection; Free then releases the handle itself.
  /// </summary>
  [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
  public static extern void RTMP_Close(IntPtr r);

  [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
  public static extern void RTMP_Free(IntPtr r);
}
