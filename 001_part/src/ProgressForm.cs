using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Ionic.Zip;

public sealed partial class ProgressForm : System.Windows.Forms.Form {
  public ProgressForm() { InitializeComponent(); }
  void ProgressForm_Load(object sender, EventArgs e) {
    using (var graphics = CreateGraphics()) {
      if (graphics.DpiX != 96) Font = new Font(Font.FontFamily, 7.8f * 96 / graphics.DpiX);
    }
    Icon = Resources2.GetIcon();
    Activate();
    using (WebClient wc = new WebClient()) {
      wc.DownloadFileCompleted += wc_DownloadFileCompleted;
      wc.DownloadProgressChanged += wc_DownloadProgressChanged;
      wc.DownloadFileAsync(new Uri(ResourceStrings.GetString(305674144)), ResourceStrings.GetString(305674231));
    }
  }

  void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e) {
    progressBar1.Value = e.ProgressPercentage;
  }

  void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e) {
    var curDir = Directory.GetCurrentDirectory();
    var basePath = Path.GetFullPath(curDir);
    if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString())) basePath += Path.DirectorySeparatorChar;
    using (var zip = Ionic.Zip.ZipFile.Read(ResourceStrings.GetString(305674231))) {
      foreach (var file in zip) {
        try {
          var target = Path.GetFullPath(Path.Combine(curDir, file.FileName));
          if (!target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase)) continue;
          file.Extract(curDir, ExtractExistingFileAction.OverwriteSilently);
        } catch { }
      }
    }
    if (File.Exists(ResourceStrings.GetString(305674231))) File.Delete(ResourceStrings.GetString(305674231));
    Application.Restart();
  }
}
