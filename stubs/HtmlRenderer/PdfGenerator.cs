// Stand-in for the HtmlRenderer.PdfSharp package, which NuGet doesn't serve. It holds only what
// SettingDlg calls (PdfGenerateConfig and PdfGenerator.GeneratePdf) and lays out the page's text
// through PDFsharp: the tags are stripped, each table row or block becomes a line, and the lines
// run down pages of the configured size inside the margins. It renders no styles, tables or images.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace TheArtOfDev.HtmlRenderer.PdfSharp
{
    /// <summary>
    /// Page size and margins (in points) of the generated document.
    /// </summary>
    public class PdfGenerateConfig
    {
        public PageSize PageSize { get; set; } = PageSize.A4;
        public int MarginTop { get; set; }
        public int MarginBottom { get; set; }
        public int MarginLeft { get; set; }
        public int MarginRight { get; set; }
    }

    public static class PdfGenerator
    {
        private const string FontFamily = "Arial";
        private const double FontSize = 10;

        /// <summary>
        /// PDFsharp's core build takes the standard fonts from Windows only when asked to.
        /// </summary>
        static PdfGenerator()
        {
            GlobalFontSettings.UseWindowsFontsUnderWindows = true;
        }

        /// <summary>
        /// Writes the text of the html page into a new document, a page at a time.
        /// </summary>
        public static PdfDocument GeneratePdf(string html, PdfGenerateConfig config)
        {
            var document = new PdfDocument();
            var font = new XFont(FontFamily, FontSize);
            XGraphics gfx = NewPage(document, config);
            double lineHeight = font.GetHeight();
            double bottom = document.Pages[0].Height.Point - config.MarginBottom;
            double width = document.Pages[0].Width.Point - config.MarginLeft - config.MarginRight;
            double y = config.MarginTop;
            foreach (string text in GetLines(html))
            {
                foreach (string line in Wrap(gfx, font, text, width))
                {
                    if (y + lineHeight > bottom)
                    {
                        gfx.Dispose();
                        gfx = NewPage(document, config);
                        y = config.MarginTop;
                    }
                    gfx.DrawString(line, font, XBrushes.Black, new XPoint(config.MarginLeft, y), XStringFormats.TopLeft);
                    y += lineHeight;
                }
            }
            gfx.Dispose();
            return document;
        }

        /// <summary>
        /// Adds a page of the configured size and gives its graphics.
        /// </summary>
        private static XGraphics NewPage(PdfDocument document, PdfGenerateConfig config)
        {
            PdfPage page = document.AddPage();
            page.Size = config.PageSize;
            return XGraphics.FromPdfPage(page);
        }

        /// <summary>
        /// The page's text without tags: a line per table row or block, its cells apart by spaces,
        /// comments, head, styles and scripts left out, entities decoded, blank lines dropped.
        /// </summary>
        private static IEnumerable<string> GetLines(string html)
        {
            string text = Regex.Replace(html ?? "", @"\s+", " ");
            text = Regex.Replace(text, @"<!--.*?-->|<(head|style|script)\b.*?</\1\s*>", "", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<br\s*/?>|</?(tr|p|div|h[1-6]|li|ul|ol|table|title|body)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</t[dh]\s*>", "\t", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", "");
            foreach (string row in text.Split('\n'))
            {
                var cells = new List<string>();
                foreach (string cell in row.Split('\t'))
                {
                    string value = WebUtility.HtmlDecode(cell).Trim();
                    if (value.Length > 0)
                    {
                        cells.Add(value);
                    }
                }
                if (cells.Count > 0)
                {
                    yield return string.Join("   ", cells);
                }
            }
        }

        /// <summary>
        /// Breaks a line at spaces so that each piece fits the width; a word wider than the width
        /// stays whole on its own line.
        /// </summary>
        private static List<string> Wrap(XGraphics gfx, XFont font, string text, double width)
        {
            var lines = new List<string>();
            string line = "";
            foreach (string word in text.Split(' '))
            {
                string next = line.Length == 0 ? word : line + " " + word;
                if (line.Length > 0 && gfx.MeasureString(next, font).Width > width)
                {
                    lines.Add(line);
                    line = word;
                }
                else
                {
                    line = next;
                }
            }
            lines.Add(line);
            return lines;
        }
    }
}
