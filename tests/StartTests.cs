using System;
using Xunit;

// Mono's Windows Forms and the fonts under it are not safe to drive from several threads at once,
// so the form tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests {
  // The program's strings live in an encrypted resource these sources do not hold, so building
  // the main window ends at its first hidden string, and nothing else may fail before it.
  [Fact]
  public void MainWindowStopsAtTheFirstHiddenString() {
    ArgumentNullException e = Assert.Throws<ArgumentNullException>(() => new MainForm());
    Assert.Contains("ResourceStrings.GetString", e.StackTrace);
  }

  [Fact]
  public void CancelledEditKeepsTheText() {
    MainForm form = (MainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm));
    System.Reflection.FieldInfo currentText = typeof(MainForm).GetField("currentText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
    form.ApplyEditedText("edited");
    form.ApplyEditedText(null);
    Assert.Equal("edited", currentText.GetValue(form));
  }
}
