/*
 * Turns an HTML string into a PDF under the application's base directory, and later prints such a
 * file on the Windows default printer. HtmlToPDF decodes the HTML, picks a size class from
 * kdPrintFormat.config through GetPrintSize, applies it with SetPDFOptions and saves with
 * SelectPdf. PrintPDF loads the file with GemBox, prints it to the printer that a WMI query
 * reports as default, then deletes it. The two methods share only the file name, so the file must
 * exist before PrintPDF is called.
 */
using Newtonsoft.Json;
using SelectPdf;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml;

namespace BraveRel.Comm
{
    public class PrintHtmlHelper
    {
      
        public static bool HtmlToPDF(string htmlCode, string fileName, string printType)
        {
            bool result = true;
            // Directory creation sits outside the try, so an IO failure here propagates instead of
            // yielding false.
            string physicalPath = AppDomain.CurrentDomain.BaseDirectory.Replace("\\", "/") + "/pdf/";
            if (!Directory.Exists(physicalPath))
            {
                Directory.CreateDirectory(physicalPath);
            }

            physicalPath = physicalPath + fileName;

            try
            {
                // The size lookup runs inside the try. A missing config file or a printType
                // without a comma therefore ends as a logged exception and a false result.
                PrintSize size = GetPrintSize(printType);
                // HtmlDecode turns entities such as &lt;div&gt; back into markup before
                // conversion.
                htmlCode = HttpUtility.HtmlDecode(htmlCode);
            
                HtmlToPdf converter = new HtmlToPdf();
                converter.Options.PdfCompressionLevel = PdfCompressionLevel.NoCompression;
                converter.Options.JpegCompressionEnabled = true;
                converter.Options.JpegCompressionLevel = 0;
                SetPDFOptions(converter, size);
                // create a new pdf document converting the html string
                SelectPdf.PdfDocument doc = converter.ConvertHtmlString(htmlCode);
                // save pdf document

                doc.Save(physicalPath);

                // close pdf document
                doc.Close();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                result = false;
            }

            return result;
        }

        public static bool PrintPDF(string fileName)
        {
            bool blResult = true;
            try
            {
                string physicalPath = AppDomain.CurrentDomain.BaseDirectory.Replace("\\", "/") + "/PDF/";
                if (!Directory.Exists(physicalPath))
                {
                    return false;
                }

                physicalPath = physicalPath + fileName;

                if (!File.Exists(physicalPath))
                {
                    return false;
                }

                GemBox.Pdf.ComponentInfo.SetLicense("FREE-LIMITED-KEY");

                using (GemBox.Pdf.PdfDocument document = GemBox.Pdf.PdfDocument.Load(physicalPath))
                {
                    string defaultPrinter = GetDefaultPrinterName();
                    document.Print(defaultPrinter);
                }

                // The file is deleted only after printing returns. Any exception skips the delete,
                // keeps the file and returns false without logging.
                File.Delete(physicalPath);
            }
            catch
            {
                blResult = false;
            }

            return blResult;
        }

        /// <summary>
        /// Returns the Name of the first WMI printer entry whose Default flag is true, or null when
        /// none is.
        /// </summary>
        private static string GetDefaultPrinterName()
        {
            var oquery = new ObjectQuery("SELECT * FROM Win32_Printer");
            var mosearcher = new ManagementObjectSearcher(oquery);
            var moc = mosearcher.Get();
            foreach (ManagementObject mo in moc)
            {
                if (mo["Default"] as bool? == true)
                {
                    return mo["Name"] as string;
                }
            }
            return null;
        }

        private static void SetPDFOptions(HtmlToPdf converter, PrintSize size)
        {
            // Every size starts from a landscape custom page of 355 by 455, a fixed 500-wide web
            // page and no top margin; the switch overrides only some of these. For example, 常规
            // widens the page to 370, with left margin 45 and web height 650. 超大 raises page
            // height to 510 and web height to 820 and leaves the left margin at the converter
            // default.
            converter.Options.PdfPageSize = PdfPageSize.Custom;
            converter.Options.PdfPageOrientation = PdfPageOrientation.Landscape;
            converter.Options.WebPageFixedSize = true;
            converter.Options.WebPageWidth = 500;
            converter.Options.MarginTop = 0;
            SizeF pageSize = new SizeF();
            pageSize.Width = 355;
            pageSize.Height = 455;
            switch (size)
            {
                case PrintSize.最小规格:
                    converter.Options.MarginLeft = 55;
                    converter.Options.WebPageHeight = 650;
                    break;
                case PrintSize.常规:
                    pageSize.Width = 370;
                    converter.Options.MarginLeft = 45;
                    converter.Options.WebPageHeight = 650;
                    break;
                case PrintSize.偏大:
                    converter.Options.MarginLeft = 45;
                    converter.Options.WebPageHeight = 700;
                    break;
                case PrintSize.超大:
                    pageSize.Height = 510;
                    converter.Options.WebPageHeight = 820;
                    break;
                default:
                    break;
            }
            converter.Options.PdfPageCustomSize = pageSize;
        }

        private static PrintSize GetPrintSize(string printType)
        {
            // printType is split at commas. The first part selects the company node by key. The
            // second part is compared with each child's second attribute, and the matching child's
            // first attribute supplies the size text.
            string[] types = printType.Split(',');
            XmlDocument doc = ConfigHelper.GetXmlDocument(SystemPath.ConfigurationFilePath("kdPrintFormat.config"));
            string nodePath = "/configuration/company[@key='" + types[0] + "']";
            XmlNode companyNode = doc.SelectSingleNode(nodePath);
            if (companyNode != null)
            {
                string sizeText = "";
                foreach (var item in companyNode.ChildNodes)
                {
                    var node = item as XmlNode;
                    if (node.Attributes[1].Value != types[1])
                    {
                        continue;
                    }

                    sizeText = node.Attributes[0].Value;
                    break;
                }

                // Spaces are removed and only digits are kept, joined in order, so "150mm" gives
                // 150 and therefore 常规.
                char[] nums = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
                sizeText = sizeText.Replace(" ", "");
                string size = "";
                for (int i = 0; i < sizeText.Length; i++)
                {
                    if (nums.Any(c => c == sizeText[i]))
                    {
                        size += sizeText[i].ToString();
                    }
                }

                int sizeValue = size.ToInt();
                // Values of 0 or less and 131 to 150 give 常规; up to 130 gives 最小规格; up to 180
                // gives 偏大; anything larger gives 超大. No company match also falls back to 常规.
                if (sizeValue <= 0)
                {
                    return PrintSize.常规;
                }
                else if (sizeValue <= 130)
                {
                    return PrintSize.最小规格;
                }
                else if (sizeValue <= 150)
                {
                    return PrintSize.常规;
                }
                else if (sizeValue <= 180)
                {
                    return PrintSize.偏大;
                }
                else
                {
                    return PrintSize.超大;
                }
            }

            return PrintSize.常规;
        }
    }

    /// <summary>
    /// A plain key/value pair. Json.NET's default contract resolver keeps the lowercase property
    /// names key and value as written.
    /// </summary>
    public class ResponseKeyvalue
    {
        public string key { get; set; }

        public object value { get; set; }
    }
}
