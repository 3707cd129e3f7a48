using System.Runtime.InteropServices;
using System.Windows.Forms;

// Common extensions for text box objects
public static class TextBoxScrollExtensions {
  /// <summary>
  /// Every helper sends WM_VSCROLL with a scroll code in wParam: 0 is line up, 1 line down, 6 top
  /// and 7 bottom. Reading Handle creates the window handle if it does not exist yet.
  /// </summary>
  [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
  static extern System.IntPtr SendMessage(System.IntPtr hWnd, uint Msg, System.IntPtr wParam, System.IntPtr lParam);

  // Windows message number
  private const uint WM_VSCROLL = 0x115;

  /// <summary>Scroll to the bottom of the TextBox.</summary>
  public static void ScrollToBottom(this TextBoxBase e) { SendMessage(e.Handle, WM_VSCROLL, new System.IntPtr(7), new System.IntPtr(0)); }

  /// <summary>Scroll to the top of the TextBox.</summary>
  public static void ScrollToTop(this TextBoxBase e) { SendMessage(e.Handle, WM_VSCROLL, new System.IntPtr(6), new System.IntPtr(0)); }

  /// <summary>Scroll the TextBox down one line.</summary>
  public static void ScrollLineDown(this TextBoxBase e) { SendMessage(e.Handle, WM_VSCROLL, new System.IntPtr(1), new System.IntPtr(0)); }

  /// <summary>Scroll the TextBox up one line.</summary>
  public static void ScrollLineUp(this TextBoxBase e) { SendMessage(e.Handle, WM_VSCROLL, new System.IntPtr(0), new System.IntPtr(0)); }
}
