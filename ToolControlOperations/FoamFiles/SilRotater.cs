/*
 * Rotates a silhouette a quarter turn clockwise. It expands the run codes into a matrix, remaps
 * each pixel, swaps width and height, and encodes the result back into a new SilData without
 * changing the input.
 */
using System;

namespace ToolControlOperations.FoamFiles
{
    public static class SilRotater
    {
        public static SilData RotateSil90DegCW(SilData sil)
        {
            var output = new SilData();

            //Coordinates in +Y down and +X right
            //We are trying to preserve top left corner, post rotation.
            output.Ulc = new XY(sil.Ulc.Y + sil.Height, sil.Ulc.X);
            output.Height = sil.Width;
            output.Width = sil.Height;

            var initialArray = FoamFiles.SilToMatrix.SilRunCodesToMatrix(sil);

            // Input pixel (row r, column c) goes to output row c, column height-1-r. Example with
            // width 3 and height 2: input (0,0) lands at index 1, the top-right of the 2-wide
            // output. A length that does not match width times height throws.
            int[] rotatedArray = RotateMatrix90DegreesClockwise(initialArray, sil.Width, sil.Height);

            output.RunCodes = FoamFiles.SilToMatrix.MatrixToSilRunCodes(rotatedArray, output.Width, output.Height);

            return output;
        }

        static int[] RotateMatrix90DegreesClockwise(int[] matrix, int width, int height)
        {
            if (matrix.Length != width * height)
                throw new ArgumentException("Matrix length does not match width X height");

            int[] rotated = new int[width * height];

            for (int r = height - 1; r >= 0; --r)
            {
                for (int c = 0; c < width; ++c)
                {
                    rotated[c * height + (height - 1 - r)] = matrix[r * width + c];
                }
            }

            return rotated;
        }
    }
}
