/*
 * Converts every PNG in the current directory into C arrays of 16-bit RGB565 pixels, with a header
 * of extern declarations and a source file of definitions. Main builds both texts side by side,
 * one entry per image, and writes them only after all images are read, so a load failure leaves no
 * output files. Each array holds width and height, then the pixels row by row.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;

class Program
{
    static void Main()
    {
        string folder = Directory.GetCurrentDirectory();
        string[] pngFiles = Directory.GetFiles(folder, "*.png");

        StringBuilder headerSb = new StringBuilder();
        StringBuilder sourceSb = new StringBuilder();

        headerSb.AppendLine("#pragma once");
        headerSb.AppendLine("#include <stdint.h>");
        sourceSb.AppendLine("#include \"images.h\"");

        foreach (string file in pngFiles)
        {
            using (Bitmap bmp = new Bitmap(file))
            {
                // Every character that is not an ASCII letter, a digit or an underscore becomes an
                // underscore, so spaces, hyphens, dots and brackets all give "_".
                string varName = Regex.Replace(Path.GetFileNameWithoutExtension(file),
                    "[^A-Za-z0-9_]", "_");

                int width = bmp.Width;
                int height = bmp.Height;

                // Header
                headerSb.AppendLine("extern const uint16_t " + varName + "[];");

                // Source
                sourceSb.AppendLine("const uint16_t " + varName + "[] = {");
                // The first two elements hold the size, so pixel data starts at index 2 and row y
                // begins at 2 + y * width.
                sourceSb.AppendLine(string.Format("    {0}, {1}, // width, height", width, height));

                for (int y = 0; y < height; y++)
                {
                    sourceSb.Append("    ");
                    for (int x = 0; x < width; x++)
                    {
                        Color pixel = bmp.GetPixel(x, y);
                        ushort color565 = RgbTo565(pixel);
                        sourceSb.Append(string.Format("0x{0:X4}, ", color565));
                    }
                    sourceSb.AppendLine();
                }

                sourceSb.AppendLine("};\n");
            }
        }

        File.WriteAllText("images.h", headerSb.ToString());
        File.WriteAllText("images.cpp", sourceSb.ToString());

        Console.WriteLine("Conversion complete: images.h and images.cpp generated.");
    }

    // Convert RGB888 to RGB565
    static ushort RgbTo565(Color c)
    {
        // Keeps the top 5 bits of red, 6 of green and 5 of blue, and drops alpha; for example,
        // R=255, G=128, B=0 gives 0xF800 | 0x0400 | 0 = 0xFC00.
        return (ushort)(((c.R & 0xF8) << 8) |
                        ((c.G & 0xFC) << 3) |
                        (c.B >> 3));
    }
}
