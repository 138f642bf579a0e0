/*
 * Resizes a batch of image files grouped by folder and saves the results either over the originals
 * or into a "processed" subfolder, depending on a registry flag read at construction.
 * SetProperties must run before ProcessImages or GetLastProcessedDirectory, because it supplies
 * the folder-to-files dictionary those methods read. For each file, ProcessImages loads it,
 * applies any EXIF rotation, then either scales it by a percentage or fits it into a fixed canvas.
 * It copies the date-taken tag where the formats allow, saves under a renamed file name and raises
 * a progress event. A failing file has its message appended to ErrorMessage and does not stop the
 * batch; the completion event fires once after every folder is walked.
 */
using Microsoft.Win32;
using QuickResizer.SharedComponents.SharedObjects;
using SharedComponents.SharedObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace QuickResizer
{
    /// <summary>
    /// The argument is the zero-based count of files saved so far in the current run, so files that
    /// failed never get an index.
    /// </summary>
    public delegate void FileBeingProcessedEventHandler(int i);
    public delegate void ProcesseCompletedEventHandler();
    public enum ResizeOption { Percent, FixedSize }

    public class ImageModule
    {
        public event FileBeingProcessedEventHandler FileBeingProcessedEvent;
        public event ProcesseCompletedEventHandler ProcesseCompletedEvent;
        /// <summary>
        /// Keys are folder paths and values are the files in each folder to process.
        /// </summary>
        private Dictionary<string, List<FileInfo>> fileInfoDictionary;
        /// <summary>
        /// Each failed file adds its exception message and a newline; this class only appends to
        /// it.
        /// </summary>
        public string ErrorMessage = "";
        
        private ResizeOption resizeOption;
        private int resizePercent;
        private int fixedSizeWidth;
        private int fixedSizeHeight;
        private ImageFormat fromImageFormat;        
        private ImageFormat saveToImageFormat;
        private InterpolationMode interpolationMode;
        private Color backGroundColor;
        /// <summary>
        /// Compared with the upper-cased original extension and used as the new extension, so it is
        /// expected as upper-case extension text without a dot.
        /// </summary>
        private string fileFormatToInRegistry;
        private string fileSuffix;
        private bool shouldOverwriteOriginalImages;
        private string processedFolderName = "processed";
        
        public ImageModule()
        {
            // Only the exact registry string "1" turns on overwriting, and the value is read once
            // per instance.
            shouldOverwriteOriginalImages = RegHelper.GetRegistryValue(RegHelper.OverwriteOriginalImages) == "1";
        }

        /// <summary>
        /// Takes the last key in the dictionary's enumeration order; it throws if SetProperties was
        /// never called or the dictionary is empty.
        /// </summary>
        public string GetLastProcessedDirectory()
        {
            string lastFolder = fileInfoDictionary.Last().Key;
            if (!shouldOverwriteOriginalImages)
            {
                lastFolder = Path.Combine(lastFolder, processedFolderName);
            }
            return lastFolder;
        }

        /// <summary>
        /// Both sides are multiplied by Percent/100 and truncated, e.g. 1000x600 at 50 gives
        /// 500x300.
        /// </summary>
        private Image scaleByPercent(Image imgPhoto, int 
            Percent, InterpolationMode interpolationMode)
        {
            float nPercent = ((float)Percent / 100);
            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;
            int sourceX = 0;
            int sourceY = 0;           
            int destX = 0;
            int destY = 0;
            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);
            Bitmap bmPhoto = new Bitmap(destWidth, destHeight,PixelFormat.Format32bppArgb);
            // Copying the source DPI keeps the printed size consistent with the scaled pixels.
            bmPhoto.SetResolution(imgPhoto.HorizontalResolution,imgPhoto.VerticalResolution);
            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            grPhoto.InterpolationMode = interpolationMode;
            grPhoto.DrawImage(imgPhoto, new Rectangle(destX, destY, destWidth, destHeight),
                new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                GraphicsUnit.Pixel);
            grPhoto.Dispose();           
            return bmPhoto;
        }
       
        /// <summary>
        /// Fits the whole source inside a Width x Height canvas without distortion, using the
        /// smaller of the two scale factors and centring the result on the other axis. Example:
        /// 1000x500 into 400x400 gives nPercentW 0.4 and nPercentH 0.8, so nPercent is 0.4, the
        /// drawn area is 400x200 and destY is (400-200)/2 = 100.
        /// </summary>
        private Image fixedSize(Image imgPhoto, int Width, int Height,
            InterpolationMode interpolationMode, Color color)
        {
            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;
            int sourceX = 0;
            int sourceY = 0;
            int destX = 0;
            int destY = 0;
            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            nPercentW = ((float)Width / sourceWidth);
            nPercentH = ((float)Height / sourceHeight);
            if (nPercentH < nPercentW)
            {
                nPercent = nPercentH;
                // Convert.ToInt16 rounds the centring offset instead of truncating it.
                destX = System.Convert.ToInt16((Width - (sourceWidth * nPercent)) / 2);
            }
            else
            {
                nPercent = nPercentW;
                destY = System.Convert.ToInt16((Height - (sourceHeight * nPercent)) / 2);
            }
            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);
            Bitmap bmPhoto = new Bitmap(Width, Height,PixelFormat.Format32bppArgb);
            bmPhoto.SetResolution(imgPhoto.HorizontalResolution,
                    imgPhoto.VerticalResolution);

            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            // Clearing first fills the bars left around the drawn image with the chosen background
            // colour.
            grPhoto.Clear(color);
            grPhoto.InterpolationMode = interpolationMode;

            grPhoto.DrawImage(imgPhoto,
                new Rectangle(destX, destY, destWidth, destHeight),
                new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                GraphicsUnit.Pixel);

            grPhoto.Dispose();
            return bmPhoto;
        }

        public void SetProperties(Dictionary<string, List<System.IO.FileInfo>> fileInfoDictionary, 
            ResizeOption resizeOption, int resizePercent, int fixedSizeWidth, int fixedSizeHeight,
            ImageFormat fromImageFormat, ImageFormat saveToImageFormat, InterpolationMode interpolationMode, 
            Color backGroundColor,string fileFormatToInRegistry, string fileSuffix)
        {
            this.fileInfoDictionary = fileInfoDictionary;
            this.resizeOption = resizeOption;
            this.resizePercent = resizePercent;
            this.fixedSizeWidth = fixedSizeWidth;
            this.fixedSizeHeight = fixedSizeHeight;
            this.fromImageFormat = fromImageFormat;
            this.saveToImageFormat = saveToImageFormat;
            this.interpolationMode = interpolationMode;
            this.backGroundColor = backGroundColor;
            this.fileFormatToInRegistry = fileFormatToInRegistry;
            this.fileSuffix = fileSuffix;
        }

        /// <summary>
        /// The per-file order matters. Rotation runs before resizing so the target size applies to
        /// the upright image, and the date tag is copied before origImage is disposed. The original
        /// is also disposed before saving, because Image.FromFile keeps the source file locked, and
        /// overwriting it in place would otherwise fail.
        /// </summary>
        public void ProcessImages()
        {
            int i = 0;
            foreach (string folderName in fileInfoDictionary.Keys)
            {
                foreach (FileInfo fileInfo in fileInfoDictionary[folderName])
                {
                    Image origImage = null;
                    Image newImage = null;
                    try
                    {
                        string origFileName = fileInfo.Name;
                        origImage = Image.FromFile(fileInfo.FullName);
                        RotateImageIfNeeded(ref origImage);
                        switch (resizeOption)
                        { 
                            case ResizeOption.Percent:
                                newImage = scaleByPercent(origImage, resizePercent, interpolationMode);
                                break;
                            case ResizeOption.FixedSize:
                                newImage = fixedSize(origImage, fixedSizeWidth, fixedSizeHeight, interpolationMode, backGroundColor);
                                break;
                        }
                        PreserveDateTakenPropertyIfNeeded(origImage, newImage);
                        origImage.Dispose();
                        // Runs for every file; the directory is created only when it does not
                        // already exist.
                        string saveToFolderName = GetAndCreateProcessedDirectoryIfNeeded(folderName);
                        string saveToFileName =  getSaveToFileName(origFileName, fileFormatToInRegistry, fileSuffix);
                        newImage.Save(Path.Combine(saveToFolderName, saveToFileName), saveToImageFormat);
                        newImage.Dispose();
                        raiseFileBeingProcessedEvent(i);
                        i++;
                    }
                    catch (Exception ex)
                    {
                        origImage?.Dispose();
                        newImage?.Dispose();
                        this.ErrorMessage = ErrorMessage +ex.Message + Environment.NewLine;
                    }
                    
                }
            }
            // Raised even when every file failed, so listeners should check ErrorMessage.
            raiseProcessCompletedEvent();
        }

        private string GetAndCreateProcessedDirectoryIfNeeded(string folderName)
        {
            string saveToFolderName = folderName;
            if (!shouldOverwriteOriginalImages)
            {
                saveToFolderName = Path.Combine(folderName, processedFolderName);
                if (!Directory.Exists(saveToFolderName))
                {
                    Directory.CreateDirectory(saveToFolderName);
                }
            }
            return saveToFolderName;
        }

        /// <summary>
        /// Copies EXIF tag 0x9003 (DateTimeOriginal) only when the configured input and output
        /// formats are both JPEG or both TIFF, compared with ==. An image without the tag is left
        /// unchanged.
        /// </summary>
        private void PreserveDateTakenPropertyIfNeeded(Image inImage, Image outImage)
        {
            if (fromImageFormat == ImageFormat.Jpeg && saveToImageFormat == ImageFormat.Jpeg ||
                                    fromImageFormat == ImageFormat.Tiff && saveToImageFormat == ImageFormat.Tiff)
            {
                PropertyItem dateTaken = inImage.PropertyItems.Where(e => e.Id == 0x9003).FirstOrDefault();
                if (dateTaken != null)
                {
                    outImage.SetPropertyItem(dateTaken);
                }          
	        }	 
        }

        /// <summary>
        /// EXIF orientation 6, 3 and 8 map to clockwise rotations of 90, 180 and 270 degrees. Every
        /// other value, including 0 for no tag and the mirrored orientations, leaves the image as
        /// loaded. Exceptions are swallowed so that an unreadable tag never skips the file.
        /// RotateFlip changes the image in place.
        /// </summary>
        private void RotateImageIfNeeded(ref Image inImage) 
        {
            try
            {
                int orientationFlag = GetOrientationFlag(inImage);            
                switch (orientationFlag)
                {
                    case 6:
                        inImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        break;
                    case 3:
                        inImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        break;
                    case 8:
                        inImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        break;
                }	 
            }
            catch
            {
            }
           
        }

        private int GetOrientationFlag(Image inImage)
        {
            int flag = 0;
            // Only Jpg contains this type of EXIF
            if (fromImageFormat == ImageFormat.Jpeg)
            {
                // The image is written back out as a JPEG stream for the reader, so the tag comes
                // from that re-encoded copy rather than from the file on disk.
                using (ExifReader reader = new ExifReader(inImage.ToStream(ImageFormat.Jpeg)))
                {
                    ushort tagVal = 0;
                    if (reader.GetTagValue<ushort>(ExifTags.Orientation, out tagVal))
                    {
                        // Stays 0 when the reader cannot find the Orientation tag.
                        flag = tagVal;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// The null check means the batch runs normally with no subscribers.
        /// </summary>
        private void raiseFileBeingProcessedEvent(int i)
        {
            if(FileBeingProcessedEvent != null)
            {
                FileBeingProcessedEvent(i);
            }
        }
        private void raiseProcessCompletedEvent()
        {
            if(ProcesseCompletedEvent != null)
            {
                ProcesseCompletedEvent();
            }
        }

        /// <summary>
        /// Inserts the suffix before the last dot and replaces the extension with
        /// fileFormatToInRegistry unless they already match case-insensitively. With suffix
        /// "_small" and "PNG", "photo.jpg" becomes "photo_small.PNG". With "JPG", "photo.jpg" keeps
        /// its own casing and becomes "photo_small.jpg". A name with no dot makes Substring(0, -1)
        /// throw, which ProcessImages records as an error.
        /// </summary>
        private string getSaveToFileName(string origFileName, string fileFormatToInRegistry, string fileSuffix)
        {
            string fileName = origFileName;
            int dotPos = origFileName.LastIndexOf(".");
            string firstPartFileName = origFileName.Substring(0, dotPos) + fileSuffix;
            string secondPartFileName = origFileName.Substring(dotPos + 1);
            if (secondPartFileName.ToUpper() != fileFormatToInRegistry)
            {
                fileName = firstPartFileName + "." + fileFormatToInRegistry;
            }
            else
            {
                fileName = firstPartFileName + "." + secondPartFileName;
            }

            return fileName;
        }
    }
}
