/*
 * Keeps the main window's state: WinForms control references, scene and layer selection fields, a
 * list of LayerInfo records, text styling defaults, a writable per-user registry key, and P/Invoke
 * declarations for native functions exported by FFsource.dll. The native functions take scenes and
 * layers as plain int numbers or indexes. They return int or Win32 BOOL results and receive
 * strings as ANSI char pointers, so managed code passes every value by position, with no shared
 * structs. ApplyEditedText is the way back from TextEditorForm: it takes the dialog's result and
 * updates currentText only when that result is non-null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.Xml.XPath;
using System.Security.Permissions;
using Microsoft.Win32;
using AForge.Video;
using AForge.Video.DirectShow;
using System.Globalization;

public sealed partial class MainForm : System.Windows.Forms.Form
{
    /// <summary>
    /// References to the main window's panels, buttons, lists, combo boxes, menus and other
    /// controls; each is null until assigned.
    /// </summary>
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button button1;
    /// <summary>
    /// BackgroundWorker raises DoWork on a thread-pool thread, so a handler that touches controls
    /// must marshal through Invoke, as WindowHighlightForm's worker does.
    /// </summary>
    private System.ComponentModel.BackgroundWorker backgroundWorker1;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.CheckedListBox checkedListBox1;
    private System.Windows.Forms.Button button3;
    private System.Windows.Forms.Button button4;
    private System.Windows.Forms.Button button5;
    private System.Windows.Forms.Button button6;
    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Button button7;
    private System.Windows.Forms.Button button8;
    private System.Windows.Forms.ListBox listBox1;
    private System.Windows.Forms.Button button9;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Button button10;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.Button button11;
    private System.Windows.Forms.Button button12;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.TextBox textBox2;
    private System.Windows.Forms.Button button13;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox textBox3;
    private System.Windows.Forms.TextBox textBox4;
    private System.Windows.Forms.TextBox textBox5;
    private System.Windows.Forms.Button button14;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Panel panel5;
    private System.Windows.Forms.ComboBox comboBox1;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.Panel panel6;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.ComboBox comboBox2;
    private System.Windows.Forms.ComboBox comboBox3;
    private System.Windows.Forms.Panel panel7;
    private System.Windows.Forms.ComboBox comboBox4;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.TextBox textBox6;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.TextBox textBox7;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.TextBox textBox8;
    private System.Windows.Forms.Panel panel8;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.TextBox textBox9;
    private System.Windows.Forms.CheckBox checkBox1;
    private System.Windows.Forms.TextBox textBox10;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Button button15;
    private System.Windows.Forms.Panel panel9;
    private System.Windows.Forms.TextBox textBox11;
    private System.Windows.Forms.CheckBox checkBox2;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.TextBox textBox12;
    private System.Windows.Forms.TrackBar trackBar1;
    private System.Windows.Forms.TextBox textBox13;
    private System.Windows.Forms.CheckBox checkBox3;
    private System.Windows.Forms.ComboBox comboBox5;
    private System.Windows.Forms.Button button16;
    private System.ComponentModel.BackgroundWorker backgroundWorker2;
    private System.Windows.Forms.Panel panel10;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.CheckBox checkBox4;
    private System.Windows.Forms.ComboBox comboBox6;
    private System.Windows.Forms.ComboBox comboBox7;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
    private System.Windows.Forms.NotifyIcon notifyIcon1;

    /// <summary>
    /// currentScene and sceneCount below are separate ints, not read from this list's Count, so
    /// they change only when code assigns them directly.
    /// </summary>
    private System.Collections.Generic.List<SceneGroup> scenes;
    /// <summary>
    /// Bool fields start false and int fields start 0, so before any assignment currentScene,
    /// selectedLayer and selectedIndex all point at position 0 rather than at no selection.
    /// </summary>
    private bool isStarted;
    private int currentScene;
    private int sceneCount;
    private int selectedLayer;
    private bool isEditing;
    /// <summary>
    /// Null until assigned; a SourceInfo carries Name, Path, Id and isEnabled.
    /// </summary>
    private SourceInfo selectedSource;
    private int selectedIndex;
    /// <summary>
    /// WindowHighlightForm is built from a target rectangle and OverlayForm from this MainForm;
    /// both fields stay null until such a window is created.
    /// </summary>
    private WindowHighlightForm highlightForm;
    private OverlayForm overlayForm;
    private bool isFullScreen;
    /// <summary>
    /// AForge DirectShow capability entries, each pairing a frame size with frame rates; null until
    /// filled.
    /// </summary>
    private AForge.Video.DirectShow.VideoCapabilities[] videoCapabilities;
    private System.Drawing.Rectangle captureRegion;
    private int layerCounter;
    private long lastTimestamp;

    #region ffsource.dll
    // Define external function
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "DllStart", CallingConvention = CallingConvention.Cdecl)]
    public extern static int DllStart(IntPtr p);
    /// <summary>
    /// Every import here uses Cdecl, where the caller pops the arguments; the declared convention
    /// and parameter list must match the native export exactly, or the stack is left unbalanced.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "DllStop", CallingConvention = CallingConvention.Cdecl)]
    public extern static int DllStop();
    /// <summary>
    /// A bool return is marshalled from a 4-byte Win32 BOOL by default, so any nonzero native
    /// result reads as true.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "addScene", CallingConvention = CallingConvention.Cdecl)]
    public extern static bool AddScene(int sceneNum);
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "removeScene", CallingConvention = CallingConvention.Cdecl)]
    public extern static bool RemoveScene(int sceneNum);
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "changeScene", CallingConvention = CallingConvention.Cdecl)]
    public extern static bool ChangeScene(int sceneNum);
    /// <summary>
    /// bool parameters also cross as 4-byte BOOL values, with true becoming 1 and false 0.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "SetMouse", CallingConvention = CallingConvention.Cdecl)]
    public extern static void SetMouse(int x, int y, bool mouseDown, bool mouseMove);
    /// <summary>
    /// Each getTex* call returns one int for the same bool argument, so reading index, X, Y, W and
    /// H takes five separate calls.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "getTexInd", CallingConvention = CallingConvention.Cdecl)]
    public extern static int GetTexInd(bool b);
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "getTexX", CallingConvention = CallingConvention.Cdecl)]
    public extern static int GetTexX(bool b);
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "getTexY", CallingConvention = CallingConvention.Cdecl)]
    public extern static int GetTexY(bool b);
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "getTexW", CallingConvention = CallingConvention.Cdecl)]
    public extern static int GetTexW(bool b);
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "getTexH", CallingConvention = CallingConvention.Cdecl)]
    public extern static int GetTexH(bool b);
    /// <summary>
    /// Each of these three setters passes one flag and returns nothing, so the managed side gets no
    /// confirmation.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "setSizeAspectRatio", CallingConvention = CallingConvention.Cdecl)]
    public extern static void SetSizeAspectRatio(bool b);
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "setAllowResize", CallingConvention = CallingConvention.Cdecl)]
    public extern static void SetAllowResize(bool b);
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "setSnapping", CallingConvention = CallingConvention.Cdecl)]
    public extern static void SetSnapping(bool b);
    /// <summary>
    /// Layer calls address a layer by int index; RemoveALayer and SwapLayers report a BOOL result,
    /// while SelectALayer and ShowTexture return nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "selectALayer", CallingConvention = CallingConvention.Cdecl)]
    public extern static void SelectALayer(int ind);
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "showTexture", CallingConvention = CallingConvention.Cdecl)]
    public extern static void ShowTexture(int ind, bool b);
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "removeALayer", CallingConvention = CallingConvention.Cdecl)]
    public extern static bool RemoveALayer(int ind);
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "swapLayers", CallingConvention = CallingConvention.Cdecl)]
    public extern static bool SwapLayers(int ind, int ind2);
    /// <summary>
    /// LPStr gives native code a null-terminated ANSI copy of the string for the duration of the
    /// call; characters missing from the current ANSI code page do not survive the conversion.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "add0Image", CallingConvention = CallingConvention.Cdecl)]
    public extern static int Add0Image(int x, int y, int w, int h, int o, [MarshalAs(UnmanagedType.LPStr)]string name);
    /// <summary>
    /// The thirteen int arguments are matched purely by position, so swapping any two still
    /// compiles and passes the wrong values.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "add3Desktop", CallingConvention = CallingConvention.Cdecl)]
    public extern static int Add3Desktop(int x, int y, int w, int h, int o, int fp, int ox, int oy, int pos, int iw, int ih, int fr, int x2);
    /// <summary>
    /// All four add* imports begin with the same x, y, w, h, o ints and return an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "add4DSHOW", CallingConvention = CallingConvention.Cdecl)]
    public extern static int Add4DShow(int x, int y, int w, int h, int o, int width, int height, int frameRate, [MarshalAs(UnmanagedType.LPStr)]string text);
    /// <summary>
    /// color is unsigned while bgColor is signed, so a negative int such as Color.White.ToArgb(),
    /// which is -1, needs an unchecked cast to become 4294967295 for color; mpx crosses as a 4-byte
    /// BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "add1Text", CallingConvention = CallingConvention.Cdecl)]
    public extern static int Add1Text(int x, int y, int w, int h, int o, int size, int bgColor, int sx, [MarshalAs(UnmanagedType.LPStr)]string font, [MarshalAs(UnmanagedType.LPStr)]string text, uint color, bool mpx);
    /// <summary>
    /// Sends a new string for the layer at ind, marshalled as ANSI in the same way as Add1Text's
    /// strings.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "updateTextLayer", CallingConvention = CallingConvention.Cdecl)]
    public extern static void UpdateTextLayer(int ind, [MarshalAs(UnmanagedType.LPStr)]string text);
    [System.Runtime.InteropServices.DllImport("FFsource.dll", EntryPoint = "d3dStarted", CallingConvention = CallingConvention.Cdecl)]
    public extern static bool D3dStarted();
    #endregion

    /// <summary>
    /// Opened writable under HKEY_CURRENT_USER while the field initializers run, before the
    /// constructor body; OpenSubKey returns null if the subkey does not exist, so every use must
    /// allow for null.
    /// </summary>
    private Microsoft.Win32.RegistryKey settingsKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ResourceStrings.GetString(236750395), true);
    /// <summary>
    /// Built when the form is created and owned by it; the font family comes from the string
    /// returned by ResourceStrings.GetString.
    /// </summary>
    private Font textFont = new Font(ResourceStrings.GetString(236749248), 36, FontStyle.Regular);
    /// <summary>
    /// Defaults used with textFont: white color, and empty text until it is changed.
    /// </summary>
    private Color textColor = Color.White;
    private string currentText = string.Empty;

    /// <summary>
    /// Starts empty; each LayerInfo records one layer's index, source id, order, layer number,
    /// timestamp, flags and label.
    /// </summary>
    private System.Collections.Generic.List<LayerInfo> layers = new System.Collections.Generic.List<LayerInfo>();

    /// <summary>
    /// Receives TextEditorForm's result: Modify passes the box text and Cancel passes null.
    /// </summary>
    public void ApplyEditedText(string text)
    {
        // Null means cancel, so currentText keeps its previous value; any other string, even an
        // empty one, replaces it.
        if (text != null) {
            this.currentText = text;
        }
    }
}
