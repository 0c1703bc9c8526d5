// Stand-in for GemBox.Pdf (not served by NuGet). Plain stand-in with the members
// BraveRel.Comm.PrintHtmlHelper calls: Load reads a PDF file (it must start with "%PDF-");
// Print fails, as there is no printer on this machine.
using System;
using System.IO;
using System.Text;

namespace GemBox.Pdf
{
    public static class ComponentInfo
    {
        internal static string LicenseKey;

        public static void SetLicense(string serialKey)
        {
            LicenseKey = serialKey;
        }
    }

    public class PdfDocument : IDisposable
    {
        private byte[] _content;

        private PdfDocument(byte[] content)
        {
            _content = content;
        }

        public static PdfDocument Load(string path)
        {
            if (ComponentInfo.LicenseKey == null)
                throw new InvalidOperationException("ComponentInfo.SetLicense must be called before a document is loaded");
            byte[] content = File.ReadAllBytes(path);
            if (content.Length < 5 || Encoding.ASCII.GetString(content, 0, 5) != "%PDF-")
                throw new InvalidDataException(path + " is not a PDF file");
            return new PdfDocument(content);
        }

        /// <summary>Sends the document to the named printer (null: the default printer).</summary>
        public void Print(string printerName)
        {
            if (_content == null)
                throw new ObjectDisposedException("PdfDocument");
            throw new InvalidOperationException("No printer " + (printerName ?? "(default)") + " is available");
        }

        public void Dispose()
        {
            _content = null;
        }
    }
}
