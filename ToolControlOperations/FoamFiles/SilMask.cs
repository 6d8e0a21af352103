using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ToolControlOperations.FileTransfer;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.FoamFiles
{
    /// <summary>
    /// The silhouettes of one group of foam items drawn into one mask over the group's window, in
    /// image coordinates (foam points).
    /// </summary>
    public class SilMask
    {
        /// <summary>
        /// How far, in foam points each way, the mask is moved over the image to find where it fits.
        /// </summary>
        public const int SEARCH_RANGE = 20;

        /// <summary>
        /// For each mask row, the runs of filled points as offsets from the window's left edge.
        /// </summary>
        private readonly List<Strip>[] mRows;

        public SilMask(List<FoamFileItem> group)
        {
            int left = group.Min(i => i.Silhouette.Ulc.X);
            int top = group.Min(i => i.Silhouette.Ulc.Y);
            int right = group.Max(i => i.Silhouette.Ulc.X + i.Silhouette.Width);
            int bottom = group.Max(i => i.Silhouette.Ulc.Y + i.Silhouette.Height);
            Window = new Rectangle(left, top, right - left, bottom - top);

            var matrix = new int[Width * Height];
            foreach (var sil in group.Select(i => i.Silhouette))
            {
                for (int row = 0; row < sil.RunCodes.Count; row++)
                {
                    int start = (sil.Ulc.Y - top + row) * Width + sil.Ulc.X - left;
                    foreach (var strip in sil.RunCodes[row])
                    {
                        for (int x = 0; x < strip.Length; x++)
                        {
                            matrix[start + strip.Offset + x] = SilToMatrix.MATRIX_FILL_VALUE;
                        }
                    }
                }
            }
            mRows = SilToMatrix.MatrixToSilRunCodes(matrix, Width, Height).ToArray();
        }

        public Rectangle Window { get; }

        public int Width => Window.Width;

        public int Height => Window.Height;

        /// <summary>
        /// Moves the mask over the image up to SEARCH_RANGE points each way and returns the shift
        /// under which the masked points differ most from the bare foam's colour, that is where the
        /// mask lies best on the tool cut-outs. Of equal scores the first found, nearest the top
        /// left, wins, with no shift tried first. The score image is kept in the drawer's training
        /// diagnostics folder.
        /// </summary>
        public XY AlignSilMaskToImage(ImageHci image, PixelHCI foamReferencePixel, Aligner worker, int groupNumber, int drawerNumber)
        {
            var scoreImage = new ToolScoreImage(image, Window, SEARCH_RANGE, foamReferencePixel);
            int scoreWidth = scoreImage.Width;

            // Running sums along each score row, so a strip's total is one subtraction.
            var rowSums = new long[scoreImage.Height * (scoreWidth + 1)];
            for (int y = 0; y < scoreImage.Height; y++)
            {
                for (int x = 0; x < scoreWidth; x++)
                {
                    rowSums[y * (scoreWidth + 1) + x + 1] = rowSums[y * (scoreWidth + 1) + x] + scoreImage.ScoreArray[y * scoreWidth + x];
                }
            }

            long Score(int dx, int dy)
            {
                long total = 0;
                for (int row = 0; row < mRows.Length; row++)
                {
                    int rowStart = (row + SEARCH_RANGE + dy) * (scoreWidth + 1) + SEARCH_RANGE + dx;
                    foreach (var strip in mRows[row])
                    {
                        total += rowSums[rowStart + strip.Offset + strip.Length] - rowSums[rowStart + strip.Offset];
                    }
                }
                return total;
            }

            var best = new XY(0, 0);
            long bestScore = Score(0, 0);
            for (int dy = -SEARCH_RANGE; dy <= SEARCH_RANGE; dy++)
            {
                for (int dx = -SEARCH_RANGE; dx <= SEARCH_RANGE; dx++)
                {
                    long score = Score(dx, dy);
                    if (score > bestScore)
                    {
                        bestScore = score;
                        best = new XY(dx, dy);
                    }
                }
                worker?.ReportProgress((dy + SEARCH_RANGE) * 100 / (2 * SEARCH_RANGE), $"*Tuning tool silhouette group {groupNumber}");
            }

            SaveDiagnostics(scoreImage, groupNumber, drawerNumber);
            return best;
        }

        private static void SaveDiagnostics(ToolScoreImage scoreImage, int groupNumber, int drawerNumber)
        {
            try
            {
                var locator = new FileTypesLocator(new WcfFileTransferRequest { Type = FileTypes.DrawerTrainingDiagnostics, TypeIndex = drawerNumber, FileName = $"Group{groupNumber}.bmp" });
                locator.CreateDirectoryIfDoesNotExist();
                scoreImage.SaveAsBitmap(locator.FullPath);
            }
            catch (Exception e)
            {
                Common.Log.Write(Common.Log.Type.WARNING, "Score image not saved: " + e.Message);
            }
        }
    }
}
