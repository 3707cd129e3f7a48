/*
 * Checks that lines passed with shown false are skipped and that the whole-log overload replaces
 * the box's text instead of adding to it.
 */
using System;
using System.Windows.Forms;
using Xunit;

public class LogFormTests {
  [Fact]
  public void ShowsTickedLinesThenTheWholeLogOnce() {
    using (LogForm form = new LogForm(null)) {
      form.Show();
      TextBox box = (TextBox)form.Controls[0];
      form.AppendLog("first", true);
      form.AppendLog("hidden", false);
      form.AppendLog("second", true);
      Assert.Equal("first" + Environment.NewLine + "second" + Environment.NewLine, box.Text);

      string whole = "one" + Environment.NewLine + "two" + Environment.NewLine;
      form.AppendLog(whole);
      Assert.Equal(whole, box.Text);
    }
  }
}
