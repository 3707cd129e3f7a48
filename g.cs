using System;
using System.Runtime.InteropServices;

// librtmp, the RTMP client library, in the order ConnectionWorker calls it.
static class g {
  const string Library = "librtmp.so.1";

  [DllImport(Library, EntryPoint = "RTMP_Alloc", CallingConvention = CallingConvention.Cdecl)]
  public static extern IntPtr sm();

  [DllImport(Library, EntryPoint = "RTMP_Init", CallingConvention = CallingConvention.Cdecl)]
  public static extern void ch(IntPtr r);

  [DllImport(Library, EntryPoint = "RTMP_SetupURL", CallingConvention = CallingConvention.Cdecl)]
  public static extern int cg(IntPtr r, IntPtr url);

  [DllImport(Library, EntryPoint = "RTMP_EnableWrite", CallingConvention = CallingConvention.Cdecl)]
  public static extern void cj(IntPtr r);

  [DllImport(Library, EntryPoint = "RTMP_Connect", CallingConvention = CallingConvention.Cdecl)]
  public static extern int ch(IntPtr r, IntPtr packet);

  [DllImport(Library, EntryPoint = "RTMP_ConnectStream", CallingConvention = CallingConvention.Cdecl)]
  public static extern int cg(IntPtr r, int seekTime);

  [DllImport(Library, EntryPoint = "RTMP_IsConnected", CallingConvention = CallingConvention.Cdecl)]
  public static extern bool so(IntPtr r);

  [DllImport(Library, EntryPoint = "RTMP_IsTimedout", CallingConvention = CallingConvention.Cdecl)]
  public static extern bool sp(IntPtr r);

  [DllImport(Library, EntryPoint = "RTMP_Write", CallingConvention = CallingConvention.Cdecl)]
  public static extern int ch(IntPtr r, byte[] buf, int size);

  [DllImport(Library, EntryPoint = "RTMP_Close", CallingConvention = CallingConvention.Cdecl)]
  public static extern void ci(IntPtr r);

  [DllImport(Library, EntryPoint = "RTMP_Free", CallingConvention = CallingConvention.Cdecl)]
  public static extern void cg(IntPtr r);
}
