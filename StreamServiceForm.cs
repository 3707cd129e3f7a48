/*
 * A dialog that edits the stream service, channel name and stream URL. Each time it becomes
 * visible it reloads the fields, the first two from Settings.Default and the URL from MainForm; OK
 * writes them back and hides the dialog. The service number is the combo box index, so the order
 * of the items fixes the numbers 0 to 2.
 */
using System;
using System.Windows.Forms;
using StreamClient.Properties;

public sealed class StreamServiceForm : System.Windows.Forms.Form {
  System.Windows.Forms.Label serviceLabel;
  System.Windows.Forms.ComboBox serviceComboBox;
  System.Windows.Forms.Label urlLabel;
  System.Windows.Forms.TextBox urlTextBox;
  System.Windows.Forms.Label channelLabel;
  System.Windows.Forms.TextBox channelTextBox;
  System.Windows.Forms.Button okButton;
  MainForm mainForm;

  public StreamServiceForm(MainForm mainForm) {
    InitializeComponent();
    this.mainForm = mainForm;
  }

  // 0: own server, no viewer count; 1: count read by channel name; 2: count read by the channel id
  // in the stream key.
  public int GetService() { return Settings.Default.StreamService; }

  public string GetChannel() { return Settings.Default.StreamChannel; }

  // The stream key is the last part of the stream URL.
  public string GetStreamKey() {
    string url = mainForm.GetStreamUrl();
    return url.Substring(url.LastIndexOf('/') + 1);
  }

  void StreamServiceForm_VisibleChanged(object sender, EventArgs e) {
    if (!Visible) return;
    serviceComboBox.SelectedIndex = Settings.Default.StreamService;
    urlTextBox.Text = mainForm.GetStreamUrl();
    channelTextBox.Text = Settings.Default.StreamChannel;
  }

  void OkButton_Click(object sender, EventArgs e) {
    Settings.Default.StreamService = serviceComboBox.SelectedIndex;
    Settings.Default.StreamChannel = channelTextBox.Text;
    mainForm.SetStreamUrl(urlTextBox.Text);
    Hide();
  }

  void StreamServiceForm_FormClosing(object sender, FormClosingEventArgs e) {
    if (e.CloseReason != CloseReason.UserClosing) return;
    e.Cancel = true;
    Hide();
  }

  void InitializeComponent() {
    this.serviceLabel = new System.Windows.Forms.Label();
    this.serviceComboBox = new System.Windows.Forms.ComboBox();
    this.urlLabel = new System.Windows.Forms.Label();
    this.urlTextBox = new System.Windows.Forms.TextBox();
    this.channelLabel = new System.Windows.Forms.Label();
    this.channelTextBox = new System.Windows.Forms.TextBox();
    this.okButton = new System.Windows.Forms.Button();
    this.SuspendLayout();
    this.serviceLabel.AutoSize = true;
    this.serviceLabel.Location = new System.Drawing.Point(12, 15);
    this.serviceLabel.Name = "serviceLabel";
    this.serviceLabel.Text = "Service";
    this.serviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.serviceComboBox.Items.AddRange(new object[] {
      "Own server",
      "Viewers by channel name",
      "Viewers by stream key"});
    this.serviceComboBox.Location = new System.Drawing.Point(90, 12);
    this.serviceComboBox.Name = "serviceComboBox";
    this.serviceComboBox.Size = new System.Drawing.Size(290, 21);
    this.serviceComboBox.TabIndex = 0;
    this.urlLabel.AutoSize = true;
    this.urlLabel.Location = new System.Drawing.Point(12, 42);
    this.urlLabel.Name = "urlLabel";
    this.urlLabel.Text = "Stream URL";
    this.urlTextBox.Location = new System.Drawing.Point(90, 39);
    this.urlTextBox.Name = "urlTextBox";
    this.urlTextBox.Size = new System.Drawing.Size(290, 20);
    this.urlTextBox.TabIndex = 1;
    this.channelLabel.AutoSize = true;
    this.channelLabel.Location = new System.Drawing.Point(12, 68);
    this.channelLabel.Name = "channelLabel";
    this.channelLabel.Text = "Channel";
    this.channelTextBox.Location = new System.Drawing.Point(90, 65);
    this.channelTextBox.Name = "channelTextBox";
    this.channelTextBox.Size = new System.Drawing.Size(290, 20);
    this.channelTextBox.TabIndex = 2;
    this.okButton.Location = new System.Drawing.Point(305, 94);
    this.okButton.Name = "okButton";
    this.okButton.Size = new System.Drawing.Size(75, 23);
    this.okButton.TabIndex = 3;
    this.okButton.Text = "OK";
    this.okButton.UseVisualStyleBackColor = true;
    this.okButton.Click += new System.EventHandler(this.OkButton_Click);
    this.AcceptButton = this.okButton;
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(392, 129);
    this.Controls.Add(this.serviceLabel);
    this.Controls.Add(this.serviceComboBox);
    this.Controls.Add(this.urlLabel);
    this.Controls.Add(this.urlTextBox);
    this.Controls.Add(this.channelLabel);
    this.Controls.Add(this.channelTextBox);
    this.Controls.Add(this.okButton);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    this.Name = "StreamServiceForm";
    this.Text = "Stream service";
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StreamServiceForm_FormClosing);
    this.VisibleChanged += new System.EventHandler(this.StreamServiceForm_VisibleChanged);
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
