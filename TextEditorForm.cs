/*
 * Shows a fixed, topmost, centered dialog for editing multi-line text and hands the result to
 * MainForm. The constructor prefills the box when given non-null text. Modify passes the box text
 * to ApplyEditedText and Cancel passes null, which MainForm treats as no change; both then close
 * the dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.XPath;
using System.Security.Permissions;

public sealed partial class TextEditorForm : System.Windows.Forms.Form
{
    public TextEditorForm(MainForm mainForm, string text)
    {
        this.InitializeComponent();

        this.mainForm = mainForm;
        if (text != null) {
            this.textBox.Text = text;
        }
    }

    private void ModifyButton_Click(object sender, EventArgs e)
    {
        mainForm.ApplyEditedText(textBox.Text);
        Close();
    }

    private void CancelButton_Click(object sender, EventArgs e)
    {
        mainForm.ApplyEditedText(null);
        Close();
    }

    private void TextBox_TextChanged(object sender, EventArgs e)
    {
        // Modify starts disabled and tracks whether the box is empty, so it can never submit an
        // empty string; prefilled text enables it through this same handler.
        if (textBox.Text != string.Empty) {
            modifyButton.Enabled = true;
        }
        else {
            modifyButton.Enabled = false;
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

    private System.Windows.Forms.Button modifyButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.TextBox textBox;
    private MainForm mainForm;
    private System.ComponentModel.IContainer components;

    void InitializeComponent()
    {
        this.textBox = new System.Windows.Forms.TextBox();
        this.modifyButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        this.textBox.Location = new System.Drawing.Point(12, 12);
        this.textBox.Multiline = true;
        this.textBox.Name = ResourceStrings.GetString(236752222);
        this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        this.textBox.Size = new System.Drawing.Size(370, 208);
        this.textBox.TabIndex = 0;
        this.textBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
        this.modifyButton.Enabled = false;
        this.modifyButton.Location = new System.Drawing.Point(226, 237);
        this.modifyButton.Name = ResourceStrings.GetString(236752207);
        this.modifyButton.Size = new System.Drawing.Size(75, 23);
        this.modifyButton.TabIndex = 1;
        this.modifyButton.Text = ResourceStrings.GetString(236752150);
        this.modifyButton.UseVisualStyleBackColor = true;
        this.modifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
        this.cancelButton.Location = new System.Drawing.Point(307, 237);
        this.cancelButton.Name = ResourceStrings.GetString(236752224);
        this.cancelButton.Size = new System.Drawing.Size(75, 23);
        this.cancelButton.TabIndex = 2;
        this.cancelButton.Text = ResourceStrings.GetString(236752136);
        this.cancelButton.UseVisualStyleBackColor = true;
        this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(394, 272);
        this.ControlBox = false;
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.modifyButton);
        this.Controls.Add(this.textBox);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Name = ResourceStrings.GetString(236756168);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = ResourceStrings.GetString(236756220);
        this.TopMost = true;
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
