/*
 * A small tool window whose five buttons each forward a click to one MainForm method, holding no
 * state of its own.
 */
using System;
using System.Windows.Forms;

public sealed class ToolsForm : System.Windows.Forms.Form {
  System.Windows.Forms.Button startButton;
  System.Windows.Forms.Button stopButton;
  System.Windows.Forms.Button volumeMuteButton;
  System.Windows.Forms.Button micMuteButton;
  System.Windows.Forms.Button muteAllButton;
  MainForm mainForm;

  public ToolsForm(MainForm mainForm) {
    InitializeComponent();
    this.mainForm = mainForm;
  }

  void StartButton_Click(object sender, EventArgs e) { mainForm.TryEnableStart(); }

  void StopButton_Click(object sender, EventArgs e) { mainForm.TryEnableStop(); }

  void VolumeMuteButton_Click(object sender, EventArgs e) { mainForm.TryToggleVolumeMute(); }

  void MicMuteButton_Click(object sender, EventArgs e) { mainForm.TryToggleMicMute(); }

  void MuteAllButton_Click(object sender, EventArgs e) { mainForm.RefreshMuteIcons(); }

  /// <summary>
  /// Only a close by the user is turned into hiding, so the window can be shown again; application
  /// exit and other reasons still close it.
  /// </summary>
  void ToolsForm_FormClosing(object sender, FormClosingEventArgs e) {
    if (e.CloseReason != CloseReason.UserClosing) return;
    e.Cancel = true;
    Hide();
  }

  void InitializeComponent() {
    this.startButton = new System.Windows.Forms.Button();
    this.stopButton = new System.Windows.Forms.Button();
    this.volumeMuteButton = new System.Windows.Forms.Button();
    this.micMuteButton = new System.Windows.Forms.Button();
    this.muteAllButton = new System.Windows.Forms.Button();
    this.SuspendLayout();
    this.startButton.Location = new System.Drawing.Point(12, 12);
    this.startButton.Name = "startButton";
    this.startButton.Size = new System.Drawing.Size(120, 23);
    this.startButton.TabIndex = 0;
    this.startButton.Text = "Start";
    this.startButton.UseVisualStyleBackColor = true;
    this.startButton.Click += new System.EventHandler(this.StartButton_Click);
    this.stopButton.Location = new System.Drawing.Point(12, 41);
    this.stopButton.Name = "stopButton";
    this.stopButton.Size = new System.Drawing.Size(120, 23);
    this.stopButton.TabIndex = 1;
    this.stopButton.Text = "Stop";
    this.stopButton.UseVisualStyleBackColor = true;
    this.stopButton.Click += new System.EventHandler(this.StopButton_Click);
    this.volumeMuteButton.Location = new System.Drawing.Point(12, 70);
    this.volumeMuteButton.Name = "volumeMuteButton";
    this.volumeMuteButton.Size = new System.Drawing.Size(120, 23);
    this.volumeMuteButton.TabIndex = 2;
    this.volumeMuteButton.Text = "Mute sound";
    this.volumeMuteButton.UseVisualStyleBackColor = true;
    this.volumeMuteButton.Click += new System.EventHandler(this.VolumeMuteButton_Click);
    this.micMuteButton.Location = new System.Drawing.Point(12, 99);
    this.micMuteButton.Name = "micMuteButton";
    this.micMuteButton.Size = new System.Drawing.Size(120, 23);
    this.micMuteButton.TabIndex = 3;
    this.micMuteButton.Text = "Mute microphone";
    this.micMuteButton.UseVisualStyleBackColor = true;
    this.micMuteButton.Click += new System.EventHandler(this.MicMuteButton_Click);
    this.muteAllButton.Location = new System.Drawing.Point(12, 128);
    this.muteAllButton.Name = "muteAllButton";
    this.muteAllButton.Size = new System.Drawing.Size(120, 23);
    this.muteAllButton.TabIndex = 4;
    this.muteAllButton.Text = "Mute all";
    this.muteAllButton.UseVisualStyleBackColor = true;
    this.muteAllButton.Click += new System.EventHandler(this.MuteAllButton_Click);
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(144, 163);
    this.Controls.Add(this.startButton);
    this.Controls.Add(this.stopButton);
    this.Controls.Add(this.volumeMuteButton);
    this.Controls.Add(this.micMuteButton);
    this.Controls.Add(this.muteAllButton);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
    this.Name = "ToolsForm";
    this.Text = "Tools";
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ToolsForm_FormClosing);
    this.ResumeLayout(false);
  }
}
