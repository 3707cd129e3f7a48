partial class ProgressForm {
  System.ComponentModel.IContainer components = null;

  protected override void Dispose(bool disposing) {
    if (disposing && (components != null)) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  #region Windows Form Designer generated code
  void InitializeComponent() {
    this.label1 = new System.Windows.Forms.Label();
    this.progressBar1 = new System.Windows.Forms.ProgressBar();
    this.SuspendLayout();
    // 
    // label1
    // 
    this.label1.AutoSize = true;
    this.label1.Location = new System.Drawing.Point(7, 15);
    this.label1.Name = ResourceStrings.GetString(305674212);
    this.label1.Size = new System.Drawing.Size(173, 13);
    this.label1.TabIndex = 1;
    this.label1.Text = ResourceStrings.GetString(305674001);
    // 
    // progressBar1
    // 
    this.progressBar1.Location = new System.Drawing.Point(12, 46);
    this.progressBar1.Name = ResourceStrings.GetString(305674024);
    this.progressBar1.Size = new System.Drawing.Size(161, 17);
    this.progressBar1.TabIndex = 2;
    // 
    // ProgressForm
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(185, 75);
    this.Controls.Add(this.progressBar1);
    this.Controls.Add(this.label1);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
    this.Name = ResourceStrings.GetString(305674078);
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    this.Text = ResourceStrings.GetString(305674057);
    this.Load += new System.EventHandler(this.ProgressForm_Load);
    this.ResumeLayout(false);
    this.PerformLayout();

  }
  #endregion

  System.Windows.Forms.Label label1;
  System.Windows.Forms.ProgressBar progressBar1;
}
