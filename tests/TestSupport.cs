using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Microsoft.Win32;
using QuickResizer;
using Xunit;

// The tests share the product's registry subkey and the forms' message loop.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Saves the named values under the product's subkey and puts them back, or removes them when
/// they were missing, on Dispose.
/// </summary>
public sealed class RegistryValuesRestored : IDisposable
{
    private readonly Dictionary<string, object> saved = new Dictionary<string, object>();

    public RegistryValuesRestored(params string[] names)
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegHelper.softwareSubKey))
        {
            foreach (string name in names)
            {
                saved[name] = key.GetValue(name);
            }
        }
    }

    public void Dispose()
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegHelper.softwareSubKey))
        {
            foreach (KeyValuePair<string, object> value in saved)
            {
                if (value.Value == null)
                {
                    key.DeleteValue(value.Key, false);
                }
                else
                {
                    key.SetValue(value.Key, value.Value);
                }
            }
        }
    }
}

public static class TestImages
{
    public static void SaveJpeg(string path, int width, int height, Color color)
    {
        using (Bitmap bitmap = new Bitmap(width, height))
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(color);
            }
            bitmap.Save(path, ImageFormat.Jpeg);
        }
        // libgdiplus writes a JFIF header without a resolution, which ImageModule's SetResolution
        // refuses: give it 96 dpi.
        using (FileStream file = File.OpenWrite(path))
        {
            file.Position = 13;
            file.Write(new byte[] { 1, 0, 96, 0, 96 }, 0, 5);
        }
    }
}
