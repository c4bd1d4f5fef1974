using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace UpdatePackage
{
  /// <summary>
  /// rich text box that prints its text page by page
  /// </summary>
  public class RichTextBoxPrintCtrl : RichTextBox
  {
    /// <summary>
    /// draws as much of the text from charFrom up to charTo as fits into the margins of the page
    /// </summary>
    /// <returns>index of the first character not printed</returns>
    public int Print(int charFrom, int charTo, PrintPageEventArgs e)
    {
      string strText = Text.Substring(charFrom, charTo - charFrom);
      int charactersFitted;
      int linesFilled;
      // MarginBounds comes in hundredths of an inch. Measuring and drawing in points, the unit of
      // Mono's print surfaces, makes the measured lines the ones that are drawn there as well.
      e.Graphics.PageUnit = GraphicsUnit.Point;
      RectangleF rectMargins = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f,
                                              e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);

      // LineLimit counts only whole lines, so a line cut by the bottom margin goes to the next page.
      using (StringFormat format = new StringFormat(StringFormatFlags.LineLimit))
      {
        e.Graphics.MeasureString(strText, Font, rectMargins.Size, format, out charactersFitted, out linesFilled);
        e.Graphics.DrawString(strText.Substring(0, charactersFitted), Font, Brushes.Black, rectMargins, format);
      } // using

      return charFrom + charactersFitted;
    } // Print
  } // RichTextBoxPrintCtrl
} // UpdatePackage
