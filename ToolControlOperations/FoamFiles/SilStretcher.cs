using System;
using System.Collections.Generic;

namespace ToolControlOperations.FoamFiles
{
    public static class SilStretcher
    {
        /// <summary>
        /// Converts the spacing between fiducials in pixels into pixels per foam point, using the
        /// factor 25.4/864.
        /// </summary>
        public static double GetPixelsPerFoamPoint(double fidSpacingInPixels)
        {
            return fidSpacingInPixels * 25.4 / 864.0;
        }

        /// <summary>
        /// Nearest-neighbour scaling of the window and run codes. Rows are sampled from the source,
        /// so scaling down drops rows and scaling up repeats them.
        /// </summary>
        public static SilData StretchSilByScaleFactor(SilData sil, double pixelsPerPoint)
        {
            var newSil = new SilData();

            newSil.Ulc = new XY((int)Math.Round(sil.Ulc.X * pixelsPerPoint, MidpointRounding.AwayFromZero),
                                (int)Math.Round(sil.Ulc.Y * pixelsPerPoint, MidpointRounding.AwayFromZero));

            newSil.Width = (int)Math.Round(sil.Width * pixelsPerPoint, MidpointRounding.AwayFromZero);
            newSil.Height = (int)Math.Round(sil.Height * pixelsPerPoint, MidpointRounding.AwayFromZero);

            var runCodes = new List<List<Strip>>(newSil.Height);
            for (int y = 0; y<newSil.Height; y++)
            {
                var row = new List<Strip>();
                //scaling down means thet multiple of the input could map onto a single pixel of output
                //scaling up means that we may need to double up on the inputs
                int originalRow = (int)Math.Min(Math.Round(y/pixelsPerPoint, MidpointRounding.AwayFromZero), sil.Height-1);
                var originalAffectedPixels = sil.RunCodes[originalRow];
                foreach (var pixel in originalAffectedPixels)
                {
                    int newOffset = (int)Math.Round(pixelsPerPoint * pixel.Offset, MidpointRounding.AwayFromZero);
                    int newLength = (int)Math.Round(pixelsPerPoint * pixel.Length, MidpointRounding.AwayFromZero);
                    // A strip that rounds to zero length is kept as 1 pixel so that thin features
                    // are not lost.
                    if (newLength == 0)
                        newLength = 1;
                    // The strip is clipped so it does not run past the scaled width; one that starts
                    // at or past it keeps its last pixel.
                    if (newOffset >= newSil.Width)
                        newOffset = newSil.Width - 1;
                    if (newOffset + newLength > newSil.Width)
                        newLength = newSil.Width - newOffset;

                    row.Add(new Strip(newOffset, newLength));

                }
                runCodes.Add(row);
            }
            newSil.RunCodes = runCodes;
            return newSil;
        }
    }
}
