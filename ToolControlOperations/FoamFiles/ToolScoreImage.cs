/*
 * Builds a score image around a target window. Each output pixel holds how far the matching image
 * pixel is from a reference colour. The output is the window plus an overscan margin on every
 * side. Source coordinates are clamped to the image, and out-of-frame or invalid pixels get a
 * fixed score of 64. GetArgbPixels turns the scores into grey pixels for display.
 */
using System;
using System.Drawing;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.FoamFiles
{
    public class ToolScoreImage : AbstractImageArray
    {
        public int OverScanPixelsEachDirection { get; }

        public int[] ScoreArray;

        /// <summary>
        /// The base size is the window plus twice the overscan. Example: a 20x10 window with
        /// overscan 5 gives a 30x20 image.
        /// </summary>
        public ToolScoreImage(ImageHci imageHci, Rectangle targetWindow, int overScanPixelsEachDirection, PixelHCI referenceScorePixel) : base((targetWindow.Width) + (overScanPixelsEachDirection * 2), (targetWindow.Height) + (overScanPixelsEachDirection * 2))
        {
            OverScanPixelsEachDirection = overScanPixelsEachDirection;
            ScoreArray = new int[Width * Height];

            //calculate bounds of extraction in source hci
            int startOutputRow = 0;
            int endOutputRow = Height;
            int startOutputColumn = 0;
            int endOutputColumn = Width;

            //Perform clamping based on the region of interest
            int startYSrc = targetWindow.Y - overScanPixelsEachDirection;
            // Example: window Y 3 with overscan 5 gives startYSrc -2. The first 2 output rows have
            // no source pixels, and reading starts at image row 0.
            if(startYSrc<0)
            {
                startOutputRow -= startYSrc;
                startYSrc = 0;
            }

            int endYSrc = targetWindow.Y + targetWindow.Height + overScanPixelsEachDirection - 1;
            // Only the output end is pulled in here. Output rows from endOutputRow to the bottom,
            // and columns outside the clamped range, keep the array default of 0.
            if(endYSrc>imageHci.Height - 1)
            {
                endOutputRow -= endYSrc - (imageHci.Height - 1);
            }

            int startXSrc = targetWindow.X- overScanPixelsEachDirection;
            if (startXSrc < 0)
            {
                startOutputColumn -= startXSrc;
                startXSrc = 0;
            }

            int endXSrc = targetWindow.X + targetWindow.Width + overScanPixelsEachDirection - 1;
            if (endXSrc > imageHci.Width - 1)
            {
                endOutputColumn -= endXSrc - (imageHci.Width - 1);
            }



            //draw top overScan rows out of frame results
            int outputIndex = 0;
            // Rows above the image get 64 across the clamped column range.
            for (int y = 0; y < startOutputRow; y++)
            {
                for (int x = startOutputColumn; x < endOutputColumn; x++)
                {
                    ScoreArray[outputIndex + x] = 64;
                }
                outputIndex += Width;
            }

            int referenceScoresChroma = referenceScorePixel.Chroma;
            int referenceScoresHue = referenceScorePixel.Hue;
            int referenceScoresIntensity = referenceScorePixel.Intensity;
            int sourceIndex = startYSrc * imageHci.Width;
            outputIndex = startOutputRow * Width;

            for (int y = startOutputRow; y < endOutputRow; y++)
            {
                int usedSourceIdx = sourceIndex + startXSrc;
                int usedOutIndex = outputIndex + startOutputColumn;

                for (int x = startOutputColumn; x < endOutputColumn; x++)
                {
                    PixelHCI src = imageHci.Pixels[usedSourceIdx++];
                    if (src.IsValid) //Don't count If not a valid pixel.
                    {
                        //distance in chroma
                        int chromaScore = Math.Abs(src.Chroma - referenceScoresChroma);//yields 0-127
                        //distance in hue is the shortest path around the circle, so between 0-128
                        int hueScore = Math.Abs(src.Hue - referenceScoresHue);
                        // Hue wraps around 256, so source 250 against reference 10 differs by 240,
                        // which is folded to 16.
                        if (hueScore > 128) //traveling around the circle the shorter way
                            hueScore = 256 - hueScore;
                        //distance in intensity
                        int intensityScore = Math.Abs(src.Intensity - referenceScoresIntensity);
                        int combinedScore = Math.Max(chromaScore, Math.Max(hueScore, intensityScore));
                        // The score is the largest of the three distances. A perfect match is
                        // raised to 1, so scores written here are never 0.
                        if (combinedScore == 0) //minimum score
                            ++combinedScore;
                        ScoreArray[usedOutIndex++] = combinedScore;
                    }
                    else
                    {
                        // The fixed score of 64 for invalid pixels matches the out-of-frame rows
                        // above.
                        ScoreArray[usedOutIndex++] = 64;//lower value means it will always be lower than a part in bounds
                    }
                }

                sourceIndex += imageHci.Width;
                outputIndex += Width;
            }
        }

        /// <summary>
        /// Each score is copied into the blue, green and red bytes, giving a grey level. The alpha
        /// bits are left zero.
        /// </summary>
        protected override int[] GetArgbPixels()
        {
            var argbIntArray = new int[ScoreArray.Length];
            for(int index = 0; index<ScoreArray.Length; index++)
            {
                int imageVal = ScoreArray[index];
                argbIntArray[index] = imageVal | imageVal << 8 | imageVal << 16;
            }
            return argbIntArray;
        }
    }
}
