/*
 * Tests ImageModule end to end on temporary folders of 40x20 red JPEG files. Each test builds
 * folders, runs the module through Resize, then checks the written files, the progress and
 * completion events and the error text. xUnit makes a new instance per test, so each test gets its
 * own temporary root and counters. Dispose restores the overwrite flag and deletes the root.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using QuickResizer;
using Xunit;

public class ImageModuleTests : IDisposable
{
    private readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    /// <summary>
    /// Field initialisers run before the constructor body, so the flag's original value is saved
    /// before the constructor sets it to "0".
    /// </summary>
    private readonly RegistryValuesRestored registry = new RegistryValuesRestored(RegHelper.OverwriteOriginalImages);
    private readonly List<int> progress = new List<int>();
    private int completions;

    public ImageModuleTests()
    {
        RegHelper.SetRegistryValue(RegHelper.OverwriteOriginalImages, "0");
    }

    public void Dispose()
    {
        registry.Dispose();
        Directory.Delete(root, true);
    }

    /// <summary>
    /// A folder of 40x20 red JPEG files.
    /// </summary>
    private string Folder(string name, params string[] files)
    {
        // This full path later serves as the dictionary key and as the base of the expected output
        // location.
        string folder = Directory.CreateDirectory(Path.Combine(root, name)).FullName;
        foreach (string file in files)
        {
            TestImages.SaveJpeg(Path.Combine(folder, file), 40, 20, Color.Red);
        }
        return folder;
    }

    private ImageModule Resize(ResizeOption option, int size, string formatTo, ImageFormat saveTo, params string[] folders)
    {
        ImageModule module = new ImageModule();
        module.FileBeingProcessedEvent += i => progress.Add(i);
        module.ProcesseCompletedEvent += () => completions++;
        // Every top-level file of each folder is queued, so a processed subfolder from an earlier
        // run is not picked up. The size fills all three size parameters, the source format is
        // always JPEG, the background is blue and the suffix is "_s".
        module.SetProperties(folders.ToDictionary(f => f, f => new DirectoryInfo(f).GetFiles().ToList()), option,
            size, size, size, ImageFormat.Jpeg, saveTo, InterpolationMode.HighQualityBicubic, Color.Blue, formatTo, "_s");
        module.ProcessImages();
        return module;
    }

    private static Size SizeOf(string path)
    {
        using (Image image = Image.FromFile(path))
        {
            return image.Size;
        }
    }

    [Fact]
    public void PercentResizeWritesEachFolderIntoItsProcessedSubfolder()
    {
        string a = Folder("a", "one.jpg"), b = Folder("b", "two.jpg", "three.jpg");
        ImageModule module = Resize(ResizeOption.Percent, 50, "JPG", ImageFormat.Jpeg, a, b);

        Assert.Equal("", module.ErrorMessage);
        // Half of 40x20 is 20x10.
        Assert.Equal(new Size(20, 10), SizeOf(Path.Combine(a, "processed", "one_s.jpg")));
        Assert.Equal(new Size(20, 10), SizeOf(Path.Combine(b, "processed", "two_s.jpg")));
        Assert.Equal(new Size(20, 10), SizeOf(Path.Combine(b, "processed", "three_s.jpg")));
        Assert.Equal(3, progress.Count);
        // Two folders still give a single completion event.
        Assert.Equal(1, completions);
        // b is the last folder passed, so its output folder is the one reported.
        Assert.Equal(Path.Combine(b, "processed"), module.GetLastProcessedDirectory());
    }

    [Fact]
    public void FixedSizeCentresTheImageOnTheBackgroundColour()
    {
        string a = Folder("a", "wide.jpg");
        Resize(ResizeOption.FixedSize, 20, "PNG", ImageFormat.Png, a);

        using (Bitmap saved = new Bitmap(Path.Combine(a, "processed", "wide_s.PNG")))
        {
            // The checks expect the 40x20 image scaled to 20x10 and centred, leaving blue bands
            // above and below it. Rows 1 and 18 fall in those bands, and row 10 falls in the
            // image.
            Assert.Equal(new Size(20, 20), saved.Size);
            Assert.Equal(Color.Blue.ToArgb(), saved.GetPixel(10, 1).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), saved.GetPixel(10, 18).ToArgb());
            Color middle = saved.GetPixel(10, 10);
            // JPEG source colours are not exact, so red is checked with a margin.
            Assert.True(middle.R > 200 && middle.B < 50, middle.ToString());
        }
    }

    [Fact]
    public void OutputGetsTheSuffixAndTheTargetFormatsExtension()
    {
        string a = Folder("a", "photo.jpg");
        Resize(ResizeOption.Percent, 50, "PNG", ImageFormat.Png, a);
        Resize(ResizeOption.Percent, 50, "JPG", ImageFormat.Jpeg, a);

        string processed = Path.Combine(a, "processed");
        // The names show "PNG" kept as given and "JPG" written as ".jpg"; ordinal order puts 'P'
        // before 'j'.
        Assert.Equal(new[] { "photo_s.PNG", "photo_s.jpg" },
            Directory.GetFiles(processed).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
        using (Image png = Image.FromFile(Path.Combine(processed, "photo_s.PNG")))
        {
            // RawFormat confirms that the bytes are PNG, not just the file name.
            Assert.Equal(ImageFormat.Png, png.RawFormat);
        }
    }

    [Fact]
    public void OverwritingWritesIntoTheSourceFolder()
    {
        // This is set after the constructor's "0"; the saved original is still put back on
        // Dispose.
        RegHelper.SetRegistryValue(RegHelper.OverwriteOriginalImages, "1");
        string a = Folder("a", "one.jpg");
        ImageModule module = Resize(ResizeOption.Percent, 50, "JPG", ImageFormat.Jpeg, a);

        Assert.Equal(new Size(20, 10), SizeOf(Path.Combine(a, "one_s.jpg")));
        Assert.False(Directory.Exists(Path.Combine(a, "processed")));
        Assert.Equal(a, module.GetLastProcessedDirectory());
    }

    [Fact]
    public void AnUnreadableFileIsReportedAndTheOthersAreStillSaved()
    {
        string a = Folder("a", "good.jpg");
        File.WriteAllText(Path.Combine(a, "bad.jpg"), "not an image");
        ImageModule module = Resize(ResizeOption.Percent, 50, "JPG", ImageFormat.Jpeg, a);

        // The text file named .jpg cannot be decoded. The module records an error, counts only the
        // good file in progress and still completes once.
        Assert.NotEqual("", module.ErrorMessage);
        Assert.True(File.Exists(Path.Combine(a, "processed", "good_s.jpg")));
        Assert.Single(progress);
        Assert.Equal(1, completions);
    }
}
