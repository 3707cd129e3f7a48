/*
 * A borderless, topmost window, hidden from the taskbar and placed exactly over a rectangle given
 * to its constructor; its black background is keyed transparent, so nothing black is drawn. Its
 * cancellable BackgroundWorker, once started, loops calling Refresh on the UI thread through
 * Invoke with a 1 ms sleep, then refreshes once more after cancellation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class WindowHighlightForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.ComponentModel.BackgroundWorker worker;
    [System.Runtime.InteropServices.DllImport("user32.dll")]
    public static extern IntPtr WindowFromPoint(Point p);
    [System.Runtime.InteropServices.DllImport("user32.dll")]
    public static extern bool GetCursorPos(out Point p);
    [System.Runtime.InteropServices.DllImport("user32.dll")]
    static extern bool GetWindowRect(IntPtr hWnd, out Rectangle rect);

    private IntPtr lastWindow = IntPtr.Zero;

    public WindowHighlightForm(Rectangle toHighlight)
    {
        this.InitializeComponent();

        this.Bounds = toHighlight;
    }

    private void Worker_DoWork(object sender, DoWorkEventArgs e)
    {
        while (!worker.CancellationPending) {
            // Invoke waits for each repaint to finish, so the worker never queues more than one
            // refresh ahead.
            this.Invoke(new MethodInvoker(this.Refresh));
            System.Threading.Thread.Sleep(1);
        }
        this.Invoke(new MethodInvoker(this.Refresh));
    }

    private void HighlightForm_Paint(object sender, PaintEventArgs e)
    {
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.worker = new System.ComponentModel.BackgroundWorker();
        this.SuspendLayout();
        this.worker.WorkerSupportsCancellation = true;
        this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Worker_DoWork);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Black;
        this.ClientSize = new System.Drawing.Size(0, 0);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = ResourceStrings.GetString(236756116);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = ResourceStrings.GetString(236756120);
        this.TopMost = true;
        this.TransparencyKey = System.Drawing.Color.Black;
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.HighlightForm_Paint);
        this.ResumeLayout(false);
    }
}
