public sealed partial class OverlayForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.PictureBox pictureBox2;

    /// <summary>
    /// Resize state: a 5-pixel border, nine empty area rectangles, nine false on* flags and mouse
    /// points at (0, 0).
    /// </summary>
    private int resizeBorder = 5;
    private MainForm mainForm;
    private System.Drawing.Point startPoint;
    private System.Drawing.Point lastPoint;
    private System.Drawing.Point currentPoint;
    private System.Drawing.Rectangle areaTop;
    private System.Drawing.Rectangle areaBottom;
    private System.Drawing.Rectangle areaLeft;
    private System.Drawing.Rectangle areaRight;
    private System.Drawing.Rectangle areaTopLeft;
    private System.Drawing.Rectangle areaTopRight;
    private System.Drawing.Rectangle areaBottomLeft;
    private System.Drawing.Rectangle areaBottomRight;
    private System.Drawing.Rectangle areaCenter;
    private System.Drawing.Rectangle areaBounds;
    private bool onTop;
    private bool onBottom;
    private bool onLeft;
    private bool onRight;
    private bool onTopLeft;
    private bool onTopRight;
    private bool onBottomLeft;
    private bool onBottomRight;
    private bool onCenter;
    private bool isMouseDown;

    /// <summary>
    /// Limits start at 50 to 300 pixels wide and 80 to 600 tall, with resizing allowed.
    /// </summary>
    private bool allowResize = true;
    private int minWidth = 50;
    private int maxWidth = 300;
    private int minHeight = 80;
    private int maxHeight = 600;

    public OverlayForm(MainForm mainForm)
    {
        this.InitializeComponent();

        // Borderless, with Opacity 0.5 making the whole window, child picture boxes included, half
        // transparent over a white background.
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Opacity = 0.5;
        this.BackColor = System.Drawing.Color.White;

        this.mainForm = mainForm;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // components is disposed only when it exists; base.Dispose then releases the form and its
        // child controls.
        if (disposing && this.components != null) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Both picture boxes get only names, so they keep their default size and position; pictureBox2
    /// is added first and so sits above pictureBox1 in z-order.
    /// </summary>
    void InitializeComponent()
    {
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.pictureBox2 = new System.Windows.Forms.PictureBox();
        this.SuspendLayout();
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox2.Name = "pictureBox2";
        this.Controls.Add(this.pictureBox2);
        this.Controls.Add(this.pictureBox1);
        this.Name = "OverlayForm";
        this.ResumeLayout(false);
    }
}
