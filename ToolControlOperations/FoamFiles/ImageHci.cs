using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;

namespace ToolControlOperations.FoamFiles
{
    /// <summary>
    /// A colour as hue (0-255 round the colour circle), chroma (0-127) and intensity (0-255).
    /// A pixel whose colour cannot be judged, because a channel is saturated or it is nearly black,
    /// is not valid.
    /// </summary>
    public class PixelHCI
    {
        private const int SATURATED_LEVEL = 255;
        private const int BLACK_LEVEL = 16;

        public PixelHCI(int red, int green, int blue)
        {
            int max = Math.Max(red, Math.Max(green, blue));
            int min = Math.Min(red, Math.Min(green, blue));
            int range = max - min;
            Chroma = range / 2;
            Intensity = (red + green + blue) / 3;
            IsValid = max < SATURATED_LEVEL && max >= BLACK_LEVEL;
            if (range == 0)
            {
                Hue = 0;
                return;
            }
            // Hexcone hue: sixths of the circle between the primaries, scaled to 0-255.
            double sixths;
            if (max == red)
                sixths = (double)(green - blue) / range;
            else if (max == green)
                sixths = 2 + (double)(blue - red) / range;
            else
                sixths = 4 + (double)(red - green) / range;
            Hue = ((int)Math.Round(sixths * 256 / 6) + 256) % 256;
        }

        public PixelHCI(int hue, int chroma, int intensity, bool isValid)
        {
            Hue = hue;
            Chroma = chroma;
            Intensity = intensity;
            IsValid = isValid;
        }

        public int Hue { get; }

        public int Chroma { get; }

        public int Intensity { get; }

        public bool IsValid { get; }

        public override string ToString() => $"{(IsValid ? "" : "invalid ")}H {Hue} C {Chroma} I {Intensity}";
    }

    /// <summary>
    /// An image as HCI pixels in row-major order. The pixels are copied, so the bitmap may be
    /// disposed afterwards.
    /// </summary>
    public class ImageHci
    {
        private const int AVERAGE_AREA_SIZE = 9;

        public ImageHci(Bitmap bitmap)
        {
            Width = bitmap.Width;
            Height = bitmap.Height;
            Pixels = new PixelHCI[Width * Height];
            var data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                var row = new int[Width];
                for (int y = 0; y < Height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, Width);
                    for (int x = 0; x < Width; x++)
                    {
                        int argb = row[x];
                        Pixels[y * Width + x] = new PixelHCI((argb >> 16) & 0xFF, (argb >> 8) & 0xFF, argb & 0xFF);
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        public int Width { get; }

        public int Height { get; }

        public PixelHCI[] Pixels { get; }

        /// <summary>
        /// The mean of the valid pixels in a small square centred at the given fractions of the
        /// width and height; hue is averaged round the circle. Not valid when the square holds no
        /// valid pixel.
        /// </summary>
        public PixelHCI GetAverageScorePixel(double xFraction, double yFraction, StringBuilder log)
        {
            int centerX = (int)(Width * xFraction);
            int centerY = (int)(Height * yFraction);
            int half = AVERAGE_AREA_SIZE / 2;
            int count = 0;
            double chroma = 0, intensity = 0, hueX = 0, hueY = 0;
            for (int y = Math.Max(0, centerY - half); y <= Math.Min(Height - 1, centerY + half); y++)
            {
                for (int x = Math.Max(0, centerX - half); x <= Math.Min(Width - 1, centerX + half); x++)
                {
                    var pixel = Pixels[y * Width + x];
                    if (!pixel.IsValid)
                        continue;
                    ++count;
                    chroma += pixel.Chroma;
                    intensity += pixel.Intensity;
                    hueX += Math.Cos(pixel.Hue * 2 * Math.PI / 256);
                    hueY += Math.Sin(pixel.Hue * 2 * Math.PI / 256);
                }
            }
            PixelHCI average;
            if (count == 0)
            {
                average = new PixelHCI(0, 0, 0, false);
            }
            else
            {
                int hue = ((int)Math.Round(Math.Atan2(hueY, hueX) * 256 / (2 * Math.PI)) + 256) % 256;
                average = new PixelHCI(hue, (int)Math.Round(chroma / count), (int)Math.Round(intensity / count), true);
            }
            log?.AppendLine($"Reference pixel at <{centerX}, {centerY}> from {count} valid pixels: {average}");
            return average;
        }
    }
}
