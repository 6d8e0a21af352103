/*
 * Widens the too-thin parts of a silhouette in place so that every run of set pixels reaches a
 * minimum length. The run codes are expanded into a row-major matrix, and each row and then each
 * column is scanned for runs shorter than minFeatureSize. Each short run is padded equally on both
 * ends. If the padding would cross an edge, the silhouette first grows and moves its Ulc, and the
 * recorded runs are shifted to match. The padded matrix is then encoded back into sil.RunCodes
 * with the new width and height.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ToolControlOperations.FoamFiles
{
    public static class SilMinFeatureEnforcer
    {
        public static void ExpandSilFeaturesToMinSize(SilData sil, int minFeatureSize)
        {
            var matrix = FoamFiles.SilToMatrix.SilRunCodesToMatrix(sil);

            // Each entry holds the run's starting column, its row and its length in pixels.
            var horizontalInvalidFeatures = new List<Feature>();

            for (int y=0; y<sil.Height; y++)
            {
                bool currentlyStartedFeature = false;
                int featureStart = 0;               
                for (int x=0; x<sil.Width; x++)
                {
                    var item = matrix[y * sil.Width + x];
                    if (item != 0)
                    {
                        if (!currentlyStartedFeature)
                        {
                            currentlyStartedFeature = true;
                            featureStart = x;
                        }
                    }
                    else
                    {
                        if(currentlyStartedFeature)
                        {
                            currentlyStartedFeature = false;
                            // A zero pixel ends the run, and x - featureStart is its length.
                            // Example with minFeatureSize 3: row 0 1 1 0 gives a run at x=1 of
                            // length 2, which is recorded.
                            if((x-featureStart)<minFeatureSize)
                                horizontalInvalidFeatures.Add(new Feature(featureStart, y, x - featureStart));
                        }
                    }
                }

                // A run that reaches the last column has no zero pixel after it, so it is closed
                // here using the width.
                if(currentlyStartedFeature)
                {
                    if ((sil.Width - featureStart) < minFeatureSize)
                        horizontalInvalidFeatures.Add(new Feature(featureStart, y, sil.Width - featureStart));
                }
            }

            var verticalInvalidFeatures = new List<Feature>();

            // This is the same scan down each column. A vertical Feature keeps its column in X,
            // its starting row in Y and its height in Size.
            for (int x = 0; x<sil.Width; x++)
            {
                bool currentlyStartedFeature = false;
                int featureStart = 0;
                for (int y = 0; y<sil.Height; y++)
                {
                    var item = matrix[y*sil.Width + x];
                    if (item != 0)
                    {
                        if (!currentlyStartedFeature)
                        {
                            currentlyStartedFeature = true;
                            featureStart = y;
                        }
                    }
                    else
                    {
                        if (currentlyStartedFeature)
                        {
                            currentlyStartedFeature = false;
                            if ((y - featureStart) < minFeatureSize)
                                verticalInvalidFeatures.Add(new Feature(x, featureStart, y - featureStart));
                        }
                    }
                }

                if (currentlyStartedFeature)
                {
                    if ((sil.Height - featureStart) < minFeatureSize)
                        verticalInvalidFeatures.Add(new Feature(x, featureStart, sil.Height - featureStart));
                }
            }

            // When no run is short, the silhouette is left untouched and its run codes are not
            // rewritten.
            if (horizontalInvalidFeatures.Count == 0 && verticalInvalidFeatures.Count == 0)
                return;


            // The defaults are the silhouette's own edges, so a direction with no short runs
            // cannot cause growth.
            int leftBound = 0;
            int rightBound = sil.Width - 1;

            if (horizontalInvalidFeatures.Count > 0)
            {
                // Padding on each side is round((minFeatureSize - Size) / 2), rounded away from
                // zero. Example: minFeatureSize 5 and Size 2 give 1.5, which becomes 2 per side,
                // so the run grows to 6. The bounds are the smallest padded start and the largest
                // padded end, and either may fall outside the silhouette.
                leftBound = horizontalInvalidFeatures.Min(f => f.X - (int)Math.Round((minFeatureSize - f.Size) / 2.0, MidpointRounding.AwayFromZero));
                rightBound = horizontalInvalidFeatures.Max(f => f.X + f.Size - 1 + (int)Math.Round((minFeatureSize - f.Size) / 2.0, MidpointRounding.AwayFromZero));
            }

            int topBound = 0;
            int bottomBound = sil.Height - 1;

            if (verticalInvalidFeatures.Count > 0)
            {
                topBound = verticalInvalidFeatures.Min(f => f.Y - (int)Math.Round((minFeatureSize - f.Size) / 2.0, MidpointRounding.AwayFromZero));
                bottomBound = verticalInvalidFeatures.Max(f => f.Y + f.Size - 1 + (int)Math.Round((minFeatureSize - f.Size) / 2.0, MidpointRounding.AwayFromZero));
            }

            // Example: Width 10, leftBound -2, rightBound 9. newUlcX is Ulc.X - 2 and unionRight
            // is Ulc.X + 9, so newWidth is 12 and offsetX is 2. The old pixels are copied two
            // columns to the right, and the new margin stays zero.
            if (leftBound < 0 || rightBound > sil.Width - 1 || topBound < 0 || bottomBound > sil.Height - 1)
            {
                // A negative left bound moves the origin left by that many pixels. Example:
                // leftBound -2 moves Ulc.X back by 2.
                var originFromZero = Math.Min(0, leftBound);
                var newUlcX = originFromZero + sil.Ulc.X;

                var originFromZeroY = Math.Min(0, topBound);
                var newUlcY = originFromZeroY + sil.Ulc.Y;

                var unionRight = Math.Max(sil.Width - 1, rightBound) + sil.Ulc.X;
                var unionBottom = Math.Max(sil.Height - 1, bottomBound) + sil.Ulc.Y;

                var newWidth = unionRight - newUlcX + 1;
                var newHeight = unionBottom - newUlcY + 1;

                var newMatrix = new int[newWidth * newHeight];
                var offsetY = (sil.Ulc.Y - newUlcY);
                var offsetX = (sil.Ulc.X - newUlcX);
                for (int originY = 0; originY<sil.Height; originY++)
                {
                    var newIndex = (originY+offsetY) * newWidth + offsetX;
                    var originIndex = originY * sil.Width;

                    Array.Copy(matrix, originIndex, newMatrix, newIndex, sil.Width);
                }

                matrix = newMatrix;
                sil.Ulc = new XY(newUlcX, newUlcY);
                sil.Width = newWidth;
                sil.Height = newHeight;

                // Feature is a class, so changing f through the local updates the list entry.
                // Subtracting a negative bound moves each run right by the width of the new
                // margin.
                if (leftBound < 0)
                {
                    for (int i = 0; i < horizontalInvalidFeatures.Count; i++)
                    {
                        var f = horizontalInvalidFeatures[i];
                        f.X -= leftBound;//account for movement of the origin
                    }

                    for (int i = 0; i < verticalInvalidFeatures.Count; i++)
                    {
                        var f = verticalInvalidFeatures[i];
                        f.X -= leftBound;//account for movement of the origin
                    }
                }

                if (topBound < 0)
                {
                    for (int i = 0; i < horizontalInvalidFeatures.Count; i++)
                    {
                        var f = horizontalInvalidFeatures[i];
                        f.Y -= topBound;//account for movement of the origin
                    }

                    for (int i = 0; i < verticalInvalidFeatures.Count; i++)
                    {
                        var f = verticalInvalidFeatures[i];
                        f.Y -= topBound;//account for movement of the origin
                    }
                }
            }


            // In a row-major matrix, index - i and indexEnd + i are i pixels left of the run's
            // start and right of its end in the same row. This stays inside the row because the
            // bounds were checked first.
            foreach (var f in horizontalInvalidFeatures)
            {
                var missingLength = (int)Math.Round((minFeatureSize - f.Size) / 2.0, MidpointRounding.AwayFromZero);
                var index = f.Y * sil.Width + f.X;
                var indexEnd = index + f.Size - 1;
                for (int i = 1; i <= missingLength; i++)
                {
                    matrix[index - i] = SilToMatrix.MATRIX_FILL_VALUE;
                    matrix[indexEnd + i] = SilToMatrix.MATRIX_FILL_VALUE;
                }
            }

            // Stepping by sil.Width moves one row up or down. The width used here is the one after
            // any growth.
            foreach (var f in verticalInvalidFeatures)
            {
                var missingLength = (int)Math.Round((minFeatureSize - f.Size) / 2.0, MidpointRounding.AwayFromZero);
                var index = f.Y * sil.Width + f.X;
                var indexEnd = index + (f.Size-1) * sil.Width;
                for (int i = 1; i<=missingLength; i++)
                {
                    matrix[index - i * sil.Width] = SilToMatrix.MATRIX_FILL_VALUE;
                    matrix[indexEnd + i * sil.Width] = SilToMatrix.MATRIX_FILL_VALUE;
                }
            }

            // The width and height may have changed, so the matrix is encoded with the updated
            // dimensions.
            sil.RunCodes = FoamFiles.SilToMatrix.MatrixToSilRunCodes(matrix, sil.Width, sil.Height);
        }

        private class Feature
        {
            public int X;
            public int Y;
            public int Size;
            public Feature(int x, int y, int size)
            {
                X = x;
                Y = y;
                Size = size;
            }
        }
    }
}
