/*
 * Lets the user drag out a rectangle over an owner form's client area and returns it in owner
 * client coordinates. SelectRegion takes the cursor as one corner and covers the area with a
 * borderless form whose magenta background is keyed transparent. It shows that form modally; the
 * form holds mouse capture, redraws a dotted outline to the cursor on each move, and closes on
 * mouse-up. The cursor position after closing becomes the opposite corner.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

public static class ScreenRegionPicker
{
    private static Form selectionForm;
    private static System.Drawing.Point startPoint;

    public static Rectangle SelectRegion(Form owner)
    {
        // No mouse-down is awaited: the start corner is the cursor position at the moment of the
        // call.
        startPoint = owner.PointToClient(Control.MousePosition);

        selectionForm = new Form();
        selectionForm.FormBorderStyle = FormBorderStyle.None;
        selectionForm.BackColor = Color.Magenta;
        selectionForm.TransparencyKey = selectionForm.BackColor;
        selectionForm.ShowInTaskbar = false;
        selectionForm.StartPosition = FormStartPosition.Manual;
        selectionForm.Size = owner.ClientSize;
        // Covering exactly the owner's client area makes this borderless form's client coordinates
        // equal the owner's, so Paint can draw startPoint unchanged.
        selectionForm.Location = owner.PointToScreen(Point.Empty);
        selectionForm.MouseMove += new MouseEventHandler(SelectionForm_MouseMove);
        selectionForm.MouseUp += new MouseEventHandler(SelectionForm_MouseUp);
        selectionForm.Paint += new PaintEventHandler(SelectionForm_Paint);
        selectionForm.Load += new EventHandler(SelectionForm_Load);
        selectionForm.ShowDialog(owner);
        selectionForm.Dispose();
        selectionForm = null;
        // Example: a start of (100, 40) and an end of (30, 90) give x 30, y 40, width 70 and
        // height 50.
        Point endPoint = owner.PointToClient(Control.MousePosition);
        int x = Math.Min(startPoint.X, endPoint.X);
        int y = Math.Min(startPoint.Y, endPoint.Y);
        int w = Math.Abs(startPoint.X - endPoint.X);
        int h = Math.Abs(startPoint.Y - endPoint.Y);
        return new Rectangle(x, y, w, h);
    }

    private static void SelectionForm_Load(object sender, EventArgs e)
    {
        selectionForm.Capture = true;
    }

    private static void SelectionForm_MouseMove(object sender, MouseEventArgs e)
    {
        selectionForm.Invalidate();
    }

    private static void SelectionForm_MouseUp(object sender, MouseEventArgs e)
    {
        selectionForm.Close();
    }

    private static void SelectionForm_Paint(object sender, PaintEventArgs e)
    {
        Point cursor = selectionForm.PointToClient(Control.MousePosition);
        using (Pen pen = new Pen(Brushes.Black)) {
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            e.Graphics.DrawLine(pen, startPoint.X, startPoint.Y, cursor.X, startPoint.Y);
            e.Graphics.DrawLine(pen, cursor.X, startPoint.Y, cursor.X, cursor.Y);
            e.Graphics.DrawLine(pen, cursor.X, cursor.Y, startPoint.X, cursor.Y);
            e.Graphics.DrawLine(pen, startPoint.X, cursor.Y, startPoint.X, startPoint.Y);
        }
    }
}
