/*
 * Builds a two-pixel PNG in a fresh temp folder, runs the converter's entry point there, and
 * checks the C declarations it writes.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using Xunit;

public class ConversionTest
{
    [Fact]
    public void WritesHeaderAndRgb565ArraysForEachPng()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        // The output files are read by relative path, so this folder must be the working
        // directory.
        Directory.SetCurrentDirectory(folder);
        using (Bitmap bmp = new Bitmap(2, 1))
        {
            // Expected 0xFC08 is 255>>3=31, 128>>2=32 and 64>>3=8, packed as 31<<11 | 32<<5 | 8.
            bmp.SetPixel(0, 0, Color.FromArgb(255, 128, 64));
            bmp.SetPixel(1, 0, Color.FromArgb(0, 0, 255));
            bmp.Save(Path.Combine(folder, "my-icon (1).png"), ImageFormat.Png);
        }

        Assembly.Load("PngTo565").EntryPoint.Invoke(null, null);

        // The hyphen, spaces and parentheses in the file name each become an underscore.
        Assert.Contains("extern const uint16_t my_icon__1_[];", File.ReadAllText("images.h"));
        Assert.Contains("const uint16_t my_icon__1_[] = {\n    2, 1, // width, height\n    0xFC08, 0x001F, \n};",
            File.ReadAllText("images.cpp"));
    }
}
