using System.Drawing;
using Xunit;

public class OverlayFormTests {
  // The overlay must open over the area its caller chose, not where the window system puts it.
  [Fact]
  public void SelectionOverlayOpensAtTheGivenBounds() {
    using (SelectionOverlayForm form = new SelectionOverlayForm(null, new Size(200, 120), new Point(300, 200))) {
      form.Show();
      Assert.Equal(new Rectangle(300, 200, 200, 120), form.Bounds);
    }
  }
}
