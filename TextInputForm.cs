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

    public TextInputForm(MainForm mainForm, string text)
    {
        this.InitializeComponent();
        this.mainForm = mainForm;

        // Only textBox1 is prefilled, and only for non-null text; textBox2 always starts empty.
        if (text != null) {
            this.textBox1.Text = text;
        }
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
    /// Stacks two 370-pixel single-line boxes at y 12 and 38, and three 75-pixel buttons at x 145,
    /// 226 and 307, each 81 pixels apart, in a 394 by 99 client area.
    /// </summary>
    void InitializeComponent()
    {
        this.textBox1 = new System.Windows.Forms.TextBox();
        this.button1 = new System.Windows.Forms.Button();
        this.button2 = new System.Windows.Forms.Button();
        this.button3 = new System.Windows.Forms.Button();
        this.textBox2 = new System.Windows.Forms.TextBox();
        this.SuspendLayout();
        this.textBox1.Location = new System.Drawing.Point(12, 12);
        this.textBox1.Name = "textBox1";
        this.textBox1.Size = new System.Drawing.Size(370, 20);
        this.textBox1.TabIndex = 0;
        this.textBox2.Location = new System.Drawing.Point(12, 38);
        this.textBox2.Name = "textBox2";
        this.textBox2.Size = new System.Drawing.Size(370, 20);
        this.textBox2.TabIndex = 1;
        this.button1.Location = new System.Drawing.Point(145, 64);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(75, 23);
        this.button1.TabIndex = 2;
        this.button1.UseVisualStyleBackColor = true;
        this.button2.Location = new System.Drawing.Point(226, 64);
        this.button2.Name = "button2";
        this.button2.Size = new System.Drawing.Size(75, 23);
        this.button2.TabIndex = 3;
        this.button2.UseVisualStyleBackColor = true;
        this.button3.Location = new System.Drawing.Point(307, 64);
        this.button3.Name = "button3";
        this.button3.Size = new System.Drawing.Size(75, 23);
        this.button3.TabIndex = 4;
        this.button3.UseVisualStyleBackColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(394, 99);
        this.Controls.Add(this.button3);
        this.Controls.Add(this.button2);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.textBox2);
        this.Controls.Add(this.textBox1);
        this.Name = "TextInputForm";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
