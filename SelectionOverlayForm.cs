public sealed partial class SelectionOverlayForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.Label label1;

    /// <summary>
    /// Same starting limits and resize state as OverlayForm: resizing allowed, a 5-pixel border,
    /// width 50 to 300 and height 80 to 600.
    /// </summary>
    private bool allowResize = true;
    private int resizeBorder = 5;
    private int minWidth = 50;
    private int maxWidth = 300;
    private int minHeight = 80;
    private int maxHeight = 600;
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

    public SelectionOverlayForm(MainForm mainForm, System.Drawing.Size size, System.Drawing.Point location)
    {
        this.InitializeComponent();

        // Black is both the background and the transparency key, so the form's own surface is
        // invisible and click-through, leaving only child controls visible.
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.BackColor = System.Drawing.Color.Black;
        this.TransparencyKey = System.Drawing.Color.Black;

        this.mainForm = mainForm;
        // Prints the requested location to standard output, which is visible only when the process
        // has a console.
        System.Console.WriteLine(location.ToString());
        // InitializeComponent already set StartPosition to Manual, so this location is kept when
        // the form is shown instead of being chosen by Windows.
        this.Location = location;
        this.Size = size;
        this.Invalidate();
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

    /// <summary>
    /// label1 is added first, so it sits above both picture boxes in z-order; none of the three
    /// controls gets a size or position here.
    /// </summary>
    void InitializeComponent()
    {
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.pictureBox2 = new System.Windows.Forms.PictureBox();
        this.label1 = new System.Windows.Forms.Label();
        this.SuspendLayout();
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox2.Name = "pictureBox2";
        this.label1.Name = "label1";
        this.Controls.Add(this.label1);
        this.Controls.Add(this.pictureBox2);
        this.Controls.Add(this.pictureBox1);
        this.Name = "SelectionOverlayForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.ResumeLayout(false);
    }
}
