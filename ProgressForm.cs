/*
 * Shows a small borderless window that downloads an archive and tracks the download on its
 * progress bar. It then extracts the archive into the current directory and restarts the
 * application. Load starts the asynchronous download, and the progress handler moves the bar. The
 * completion handler extracts the files, deletes the archive and calls Application.Restart. On a
 * download or extraction error it shows the message and closes the form instead.
 */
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
      // At 96 DPI the designer font is kept; otherwise 7.8 is scaled by 96/DpiX, so 120 DPI gives
      // 7.8*96/120 = 6.24 points.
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
    if (e.Error != null) {
      MessageBox.Show(e.Error.Message);
      Close();
      return;
    }
    var curDir = Directory.GetCurrentDirectory();
    var basePath = Path.GetFullPath(curDir);
    // The trailing separator makes the prefix test match only paths inside the directory; without
    // it, C:\app2\x would pass a check against C:\app.
    if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString())) basePath += Path.DirectorySeparatorChar;
    Exception extractError = null;
    using (var zip = Ionic.Zip.ZipFile.Read(ResourceStrings.GetString(305674231))) {
      foreach (var file in zip) {
        try {
          var target = Path.GetFullPath(Path.Combine(curDir, file.FileName));
          // Entries whose resolved path falls outside the current directory are skipped rather
          // than extracted.
          if (!target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase)) continue;
          file.Extract(curDir, ExtractExistingFileAction.OverwriteSilently);
        } catch (Exception ex) { extractError = ex; }
      }
    }
    // Extraction carries on past failing entries, and only the last exception caught is shown.
    if (extractError != null) {
      MessageBox.Show(extractError.Message);
      Close();
      return;
    }
    if (File.Exists(ResourceStrings.GetString(305674231))) File.Delete(ResourceStrings.GetString(305674231));
    Application.Restart();
  }
}
