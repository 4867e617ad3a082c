/*
 * Renders a WinForms control to a PNG file and places image files on landscape A4 PDF pages using
 * iTextSharp. ControlToPng draws the whole control, frame included, into a bitmap and uses Extract
 * to cut out only the client area before saving it. The CreatePDF overloads then put either one
 * image scaled to the full page, or one image per page centred inside an 18-point margin. All
 * members are static, and the private constructor blocks instances.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace DoughMonitor
{
    class PdfHelper
    {
        private PdfHelper()
        {
        }

        public static void CreatePDF(String fileToCreate, String pngFileName)
        {
            Document doc = new Document(PageSize.A4.Rotate());

            // Closed by doc.Close, or on leaving when an image cannot be read.
            using var stream = new FileStream(fileToCreate, FileMode.Create);
            PdfWriter.GetInstance(doc, stream);
            doc.Open();

            iTextSharp.text.Image png = iTextSharp.text.Image.GetInstance(pngFileName);
            png.ScaleToFit(doc.PageSize.Width, doc.PageSize.Height);

            // ScaleToFit keeps the aspect ratio, so only one side fills the page, and anchoring at
            // 0,0 leaves the spare space at the top or right instead of centring the image.
            png.SetAbsolutePosition(0, 0);

            doc.Add(png);
            doc.Close();
        }

        public static void CreatePDF(String fileToCreate, List<String> imageFiles)
        {
            Document doc = new Document(PageSize.A4.Rotate());

            // Closed by doc.Close, or on leaving when an image cannot be read.
            using var stream = new FileStream(fileToCreate, FileMode.Create);
            PdfWriter.GetInstance(doc, stream);
            doc.Open();

            int page = 0;
            foreach (var imageFile in imageFiles)
            {
                iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(imageFile);
                float height = doc.PageSize.Height;
                float width = doc.PageSize.Width;
                float marginInPoints = 18f;

                // Fits within the page minus 18 points on each side, then centres: on the
                // landscape A4 page of about 842 by 595 points, an image scaled to 806 by 500 gets
                // x = 18 and y = 47.5.
                image.ScaleToFit(width - (marginInPoints * 2), height - (marginInPoints * 2));
                var x = (width - image.ScaledWidth) / 2f;
                var y = (height - image.ScaledHeight) / 2f;
                image.SetAbsolutePosition(x, y);

                doc.Add(image);
                // Counted, as a file name may be listed more than once.
                if (++page < imageFiles.Count)
                    doc.NewPage();
            }
            doc.Close();
        }

        public static void ControlToPng(Control controlToPrint, string fileName)
        {
            var graphics = controlToPrint.CreateGraphics();
            var img = new Bitmap(controlToPrint.Width, controlToPrint.Height);

            int widthWithoutBorders = controlToPrint.ClientSize.Width;
            int heightWithoutBorders = controlToPrint.ClientSize.Height;
            // Takes the left, right and bottom frames as equal, so the top frame (title bar) gets
            // the rest: a control 816 by 639 with an 800 by 600 client area gives borderHorizontal
            // 8 and borderVertical 639 - 600 - 8 = 31.
            int borderHorizontal = (controlToPrint.Width - widthWithoutBorders) / 2;
            int borderVertical = controlToPrint.Height - heightWithoutBorders - borderHorizontal;

            controlToPrint.DrawToBitmap(img, new System.Drawing.Rectangle(0, 0, controlToPrint.Width, controlToPrint.Height));
            Bitmap imgWithoutBorders = PdfHelper.Extract(img, new System.Drawing.Rectangle(borderHorizontal, borderVertical, widthWithoutBorders, heightWithoutBorders));
            imgWithoutBorders.Save(fileName, ImageFormat.Png);
            img.Dispose();
            imgWithoutBorders.Dispose();
            graphics.Dispose();
        }

        /// <summary>
        /// Copies the given pixel rectangle of src at 1:1 into a new bitmap of the rectangle's
        /// size; the caller owns the result and must dispose it.
        /// </summary>
        public static Bitmap Extract(Bitmap src, System.Drawing.Rectangle section)
        {
            Bitmap dest = new Bitmap(section.Width, section.Height);
            using (Graphics g = Graphics.FromImage(dest))
            {
                g.DrawImage(src, new System.Drawing.Rectangle(0, 0, section.Width, section.Height), section, GraphicsUnit.Pixel);
            }
            return dest;
        }    
    }
}
