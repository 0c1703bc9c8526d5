// Stand-in for SelectPdf's HtmlToPdf converter (not served by NuGet; no served package renders
// HTML to PDF on .NET Framework). Plain stand-in with the members BraveRel.Comm.PrintHtmlHelper
// calls: it lays out no HTML. ConvertHtmlString keeps the text of the HTML (tags dropped, entities
// decoded) and Save writes a valid one-page PDF of the page size from Options (points, turned for
// Landscape) holding that text, one line per block, in Helvetica; characters outside Latin-1 are
// written as '?'.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace SelectPdf
{
    public enum PdfCompressionLevel { NoCompression, Normal, Best }

    /// <summary>
    /// This stub knows only A4, laid out as 595 by 842 points, and Custom. SelectPdf's PdfPageSize
    /// also names many other paper sizes.
    /// </summary>
    public enum PdfPageSize { A4, Custom }

    public enum PdfPageOrientation { Portrait, Landscape }

    public class HtmlToPdfOptions
    {
        public HtmlToPdfOptions()
        {
            PdfCompressionLevel = PdfCompressionLevel.Normal;
            PdfPageSize = PdfPageSize.A4;
            PdfPageOrientation = PdfPageOrientation.Portrait;
            WebPageWidth = 1024;
            MarginLeft = MarginTop = 0;
        }

        /// <summary>
        /// The compression, JPEG and web-page settings are stored here but never read, so they
        /// change nothing in the output. SelectPdf applies them when it renders and writes the
        /// document.
        /// </summary>
        public PdfCompressionLevel PdfCompressionLevel { get; set; }
        public bool JpegCompressionEnabled { get; set; }
        public int JpegCompressionLevel { get; set; }
        public PdfPageSize PdfPageSize { get; set; }
        public PdfPageOrientation PdfPageOrientation { get; set; }
        public SizeF PdfPageCustomSize { get; set; }
        public bool WebPageFixedSize { get; set; }
        public int WebPageWidth { get; set; }
        public int WebPageHeight { get; set; }
        public int MarginTop { get; set; }
        public int MarginLeft { get; set; }
    }

    public class HtmlToPdf
    {
        public HtmlToPdf()
        {
            Options = new HtmlToPdfOptions();
        }

        public HtmlToPdfOptions Options { get; private set; }

        public PdfDocument ConvertHtmlString(string htmlString)
        {
            string html = htmlString ?? "";
            html = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            html = Regex.Replace(html, @"<(br|/p|/div|/tr|/h\d|/li)[^>]*>", "\n", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<[^>]+>", " ");
            var lines = new List<string>();
            foreach (string line in HttpUtility.HtmlDecode(html).Split('\n'))
            {
                string text = Regex.Replace(line, @"\s+", " ").Trim();
                if (text.Length > 0)
                    lines.Add(text);
            }

            SizeF size = Options.PdfPageSize == PdfPageSize.Custom ? Options.PdfPageCustomSize : new SizeF(595, 842);
            if (Options.PdfPageOrientation == PdfPageOrientation.Landscape && size.Height > size.Width)
                size = new SizeF(size.Height, size.Width);
            return new PdfDocument(lines, size, Options.MarginLeft, Options.MarginTop);
        }
    }

    public class PdfDocument
    {
        private readonly List<string> _lines;
        private readonly SizeF _size;
        private readonly int _marginLeft;
        private readonly int _marginTop;

        internal PdfDocument(List<string> lines, SizeF size, int marginLeft, int marginTop)
        {
            _lines = lines;
            _size = size;
            _marginLeft = marginLeft;
            _marginTop = marginTop;
        }

        public void Save(string fileName)
        {
            File.WriteAllBytes(fileName, Build());
        }

        /// <summary>
        /// Does nothing in this stub, as the document holds only managed lists. SelectPdf's Close
        /// releases the document's resources.
        /// </summary>
        public void Close()
        {
        }

        private byte[] Build()
        {
            var inv = CultureInfo.InvariantCulture;
            const float fontSize = 10f;
            var content = new StringBuilder();
            content.Append("BT /F1 ").Append(fontSize.ToString(inv)).Append(" Tf ");
            content.Append((_marginLeft + 10).ToString(inv)).Append(' ').Append((_size.Height - _marginTop - 10 - fontSize).ToString(inv)).Append(" Td ");
            content.Append((fontSize + 2).ToString(inv)).Append(" TL ");
            foreach (string line in _lines)
                content.Append('(').Append(Escape(line)).Append(") Tj T* ");
            content.Append("ET");

            var latin1 = Encoding.GetEncoding(28591);
            byte[] stream = latin1.GetBytes(content.ToString());
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                string.Format(inv, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>", _size.Width, _size.Height),
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            };

            var output = new MemoryStream();
            var offsets = new List<long>();
            Action<string> write = s => { byte[] b = latin1.GetBytes(s); output.Write(b, 0, b.Length); };
            write("%PDF-1.4\n");
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(output.Position);
                write((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            offsets.Add(output.Position);
            write("5 0 obj\n<< /Length " + stream.Length + " >>\nstream\n");
            output.Write(stream, 0, stream.Length);
            write("\nendstream\nendobj\n");
            long xref = output.Position;
            write("xref\n0 6\n0000000000 65535 f \n");
            foreach (long offset in offsets)
                write(offset.ToString("D10", inv) + " 00000 n \n");
            write("trailer\n<< /Size 6 /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return output.ToArray();
        }

        private static string Escape(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '(' || c == ')' || c == '\\')
                    sb.Append('\\').Append(c);
                else if (c < 32 || c > 255)
                    sb.Append('?');
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
