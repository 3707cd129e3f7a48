/*
 * A log window holding a read-only text box that is filled line by line or replaced whole; closing
 * it by hand only hides it, so the same form and its text come back when it is shown again.
 */
using System;
using System.Windows.Forms;

public sealed class LogForm : System.Windows.Forms.Form {
  System.Windows.Forms.TextBox logTextBox;
  MainForm mainForm;

  public LogForm(MainForm mainForm) {
    InitializeComponent();
    this.mainForm = mainForm;
  }

  // Called for each new line, from worker threads too; lines logged while the log is not shown
  // are not added here, the whole log is handed over when it is shown again.
  public void AppendLog(string line, bool shown) {
    if (!shown) return;
    if (InvokeRequired) {
      BeginInvoke(new MethodInvoker(() => AppendLog(line, shown)));
      return;
    }
    logTextBox.AppendText(line + Environment.NewLine);
    logTextBox.ScrollToBottom();
  }

  /// <summary>
  /// Sets the box directly without marshalling, so it must be called on the UI thread.
  /// </summary>
  public void AppendLog(string text) {
    logTextBox.Text = text;
    logTextBox.ScrollToBottom();
  }

  void LogForm_FormClosing(object sender, FormClosingEventArgs e) {
    if (e.CloseReason != CloseReason.UserClosing) return;
    e.Cancel = true;
    Hide();
    mainForm.ClearLogCheckBox();
  }

  void InitializeComponent() {
    this.logTextBox = new System.Windows.Forms.TextBox();
    this.SuspendLayout();
    this.logTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
    this.logTextBox.Multiline = true;
    this.logTextBox.Name = "logTextBox";
    this.logTextBox.ReadOnly = true;
    this.logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
    this.logTextBox.TabIndex = 0;
    this.logTextBox.WordWrap = false;
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(600, 300);
    this.Controls.Add(this.logTextBox);
    this.Name = "LogForm";
    this.ShowInTaskbar = false;
    this.Text = "Log";
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogForm_FormClosing);
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
