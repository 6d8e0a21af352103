/*
 * Converts between run codes and a flat row-major int matrix and provides a circle fill helper.
 * SilRunCodesToMatrix marks each strip pixel with MATRIX_FILL_VALUE. MatrixToSilRunCodes reads any
 * non-zero value as a set pixel, so the two round-trip a silhouette.
 */
using System;
using System.Collections.Generic;

namespace ToolControlOperations.FoamFiles
{
    public static class SilToMatrix
    {
        /// <summary>
        /// Readers test only for non-zero, so this value just marks a pixel as set.
        /// </summary>
        public const int MATRIX_FILL_VALUE = 0xFF;

        /// <summary>
        /// Pixel (x, y) is stored at y * Width + x. Pixels not covered by a strip stay 0.
        /// </summary>
        public static int[] SilRunCodesToMatrix(FoamFiles.SilData sil)
        {
            var inputMatrix = new int[sil.Height * sil.Width];

            for (int y = 0; y < sil.Height; y++)
            {
                var row = sil.RunCodes[y];

                foreach (var strip in row)
                {
                    int startIdx = strip.Offset + y * sil.Width;
                    int length = strip.Length;
                    while (length-- > 0)
                    {
                        inputMatrix[startIdx++] = MATRIX_FILL_VALUE;
                    }
                }
            }
            return inputMatrix;
        }

        /// <summary>
        /// The centre is (width/2, height/2) using integer division, so width 5 gives centreX 2.
        /// Pixels outside the circle keep their old values.
        /// </summary>
        public static void FillCircleInMatrix(int[] matrix, int width, int height, int radius, int fillColor)
        {
            int centerY = height / 2;
            int centerX = width / 2;

            int radiusSquared = radius * radius;

            int idx = 0;
            for (int currentY = 0; currentY < height; currentY++)
            {
                for (int currentX = 0; currentX < width; currentX++)
                {
                    if (IsInCircle(currentX, currentY))
                    {
                        matrix[idx] = fillColor;
                    }
                    ++idx;
                }
            }

            bool IsInCircle(int x, int y)
            {
                // The strict comparison leaves pixels exactly at the radius unfilled, and radius 0
                // fills nothing.
                return ((centerY - y) * (centerY - y) + (centerX - x) * (centerX - x)) < radiusSquared;
            }
        }

        /// <summary>
        /// Each row becomes a list of runs of non-zero values. Example: row 0 1 1 0 1 gives strips
        /// (offset 1, length 2) and (offset 4, length 1). An all-zero row gives an empty list, so
        /// the output always has height rows.
        /// </summary>
        public static List<List<Strip>> MatrixToSilRunCodes(int[] matrix, int width, int height)
        {
            if (matrix.Length != width * height)
                throw new ArgumentException("width and height dimensions do not match matrix length");

            var outputRunCodes = new List<List<Strip>>(height);

            for (int y = 0; y < height; ++y)
            {
                List<Strip> row = new List<Strip>();

                //Holder variable while creating a strip
                Strip currentStrip = new Strip();

                bool hasStartedStrip = false;
                for (int x = 0; x < width; ++x)
                {
                    if (matrix[y * width + x] != 0)
                    {
                        if (!hasStartedStrip)
                        {
                            currentStrip = new Strip(x, 0);
                            hasStartedStrip = true;
                        }
                        currentStrip.Length++;
                    }
                    else
                    {
                        if (hasStartedStrip)
                        {
                            hasStartedStrip = false;

                            row.Add(currentStrip);
                        }
                    }

                }
                // A run that reaches the last column has no zero after it to close it.
                if (hasStartedStrip)//end of the row finalize
                    row.Add(currentStrip);

                //finish the line and add it to the list
                outputRunCodes.Add(row);
            }

            return outputRunCodes;
        }

    }
}
