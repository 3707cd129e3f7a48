public sealed partial class TextInputForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.Button button3;
    private System.Windows.Forms.TextBox textBox2;
    private MainForm mainForm;

    /// <summary>
    /// A null text leaves the box at its designer default rather than clearing it.
    /// </summary>
    public TextInputForm(MainForm mainForm, string text)
    {
        this.InitializeComponent();
        this.mainForm = mainForm;

        if (text != null) {
            this.textBox1.Text = text;
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Only components created by the designer are released here; the main form reference is
        // not owned and is left alone.
        if (disposing && this.components != null) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
}
