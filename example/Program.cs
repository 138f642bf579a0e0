/*
 * Runs one resize from the command line, or opens the licence dialog when the first argument is
 * "license". A resize stores the overwrite choice in the registry and collects each folder's files
 * whose extension matches FROM. It hands them, with the parsed size, formats, colour and suffix,
 * to an ImageModule. It then runs the module and prints the error text and the last output folder.
 * Progress and completion are printed from the module's events while ProcessImages runs, so the
 * handlers are attached before that call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using QuickResizer;
using SharedComponents;

namespace Example
{
    /// <summary>
    /// Does what the main program would do with the library:
    ///   resize SIZE FROM TO SUFFIX COLOUR yes|no FOLDER...   (SIZE is a percent or WIDTHxHEIGHT)
    ///   license
    /// </summary>
    public class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "license")
            {
                new LicenseForm(SystemIcons.Application, SharedFunction.PRODUCT_ID, "QuickResizer",
                    "Processed Images will be watermarked with 'Trial Version'", RegHelper.softwareSubKey).ShowDialog();
                return;
            }
            // Eight arguments are the verb, six settings and at least one folder; anything shorter
            // prints the usage.
            if (args.Length < 8 || args[0] != "resize")
            {
                Console.WriteLine("usage: resize SIZE FROM TO SUFFIX COLOUR yes|no FOLDER... | license");
                return;
            }
            if (!RegHelper.DoesSoftwareSubKeyExist())
            {
                RegHelper.CreateSoftwareSubKey();
            }
            // Only the exact text "yes" stores "1"; "Yes" or any other word stores "0".
            RegHelper.SetRegistryValue(RegHelper.OverwriteOriginalImages, args[6] == "yes" ? "1" : "0");

            string[] size = args[1].Split('x');
            string from = args[2].ToUpper();
            string to = args[3].ToUpper();
            Dictionary<string, List<FileInfo>> files = new Dictionary<string, List<FileInfo>>();
            foreach (string folder in args.Skip(7))
            {
                // Only top-level files are taken, and extensions are compared after upper-casing:
                // FROM "jpg" matches "a.JPG" but not "a.jpeg". A folder given twice keeps one
                // entry, the later one.
                files[folder] = new DirectoryInfo(folder).GetFiles().Where(f => f.Extension.ToUpper() == "." + from).ToList();
            }

            ImageModule imageModule = new ImageModule();
            imageModule.FileBeingProcessedEvent += i => Console.WriteLine("file processed: " + i);
            imageModule.ProcesseCompletedEvent += () => Console.WriteLine("completed");
            // SIZE "50" splits into one part, giving Percent with 50, 50, 50; "640x480" splits
            // into two, giving FixedSize with 640, 640, 480, since the first part is passed twice
            // and the last part once.
            imageModule.SetProperties(files, size.Length == 2 ? ResizeOption.FixedSize : ResizeOption.Percent,
                int.Parse(size[0]), int.Parse(size[0]), int.Parse(size[size.Length - 1]), GetImageFormat(from), GetImageFormat(to),
                InterpolationMode.HighQualityBicubic, Color.FromName(args[5]), to, args[4]);
            imageModule.ProcessImages();
            Console.Write(imageModule.ErrorMessage);
            Console.WriteLine("output: " + imageModule.GetLastProcessedDirectory());
        }

        /// <summary>
        /// Names other than the four listed, such as "JPG", "JPEG" or "TIFF", map to JPEG.
        /// </summary>
        private static ImageFormat GetImageFormat(string name)
        {
            switch (name)
            {
                case "PNG": return ImageFormat.Png;
                case "BMP": return ImageFormat.Bmp;
                case "GIF": return ImageFormat.Gif;
                case "TIF": return ImageFormat.Tiff;
                default: return ImageFormat.Jpeg;
            }
        }
    }
}
