/*
 * Cuts silhouettes into smaller pieces. HorizontalSplit divides one silhouette at a column into a
 * left part and a right part and re-bases each run strip. VerticalSplit slices it into bands of
 * nearly equal height. TrimEmptyStripRowsFromSil removes empty rows from the top and bottom,
 * moving Ulc down to match, and HorizontalSplit uses it to drop a half that has no pixels.
 */
using System;
using System.Collections.Generic;

namespace ToolControlOperations.FoamFiles
{
    public static class SilSplitter
    {
        /// <summary>
        /// The split column belongs to the left half. Example: Ulc.X 10, Width 8 and xSplit 13 give
        /// a left half covering columns 10 to 13 (width 4) and a right half starting at 14 (width
        /// 4). A split column outside the silhouette throws.
        /// </summary>
        public static List<SilData> HorizontalSplit(SilData item, int xSplit)
        {
            List<SilData> outList = new List<SilData>();
            //figure out which silhouette this x split puts us into
            if (item.Ulc.X>xSplit || item.Ulc.X + item.Width-1 < xSplit)
                throw new ArgumentException($"xSplit {xSplit} not contained in item roi (ulc <{item.Ulc.X}, {item.Ulc.Y}> width {item.Width}");

            var SilLeft = new SilData();
            var SilRight = new SilData();

            SilLeft.Ulc = new XY(item.Ulc.X, item.Ulc.Y);
            SilLeft.Width = xSplit - item.Ulc.X+1;
            SilLeft.Height = item.Height;

            SilRight.Ulc = new XY(xSplit+1, item.Ulc.Y);
            SilRight.Width = item.Width - SilLeft.Width;
            SilRight.Height = item.Height;

            SilLeft.RunCodes = new List<List<Strip>>();
            SilRight.RunCodes = new List<List<Strip>>();

            int splitDistanceInPixelsFromInput = xSplit - item.Ulc.X;

            //squirrel away strips left and right of the split
            foreach (var row in item.RunCodes)
            {
                List<Strip> newLeftRow = new List<Strip>();
                List<Strip> newRightRow = new List<Strip>();

                foreach (var strip in row)
                {
                    // Strip offsets are relative to Ulc.X, so a right-side strip loses
                    // splitDistance + 1 to become relative to the right half's start.
                    if (strip.Offset > splitDistanceInPixelsFromInput)//we are strictly right
                    {
                        newRightRow.Add(new Strip(strip.Offset - splitDistanceInPixelsFromInput - 1, strip.Length));
                    }
                    else if (strip.Offset + strip.Length - 1 <= splitDistanceInPixelsFromInput)//we are strickly left
                    {
                        newLeftRow.Add(new Strip(strip.Offset, strip.Length));
                    }
                    else//we are straddling the split
                    {
                        // Example with splitDistance 3: a strip at offset 2 of length 4 covers 2
                        // to 5. The left half keeps offset 2 with length 2, and the right half
                        // gets offset 0 with length 2.
                        newLeftRow.Add(new Strip(strip.Offset, splitDistanceInPixelsFromInput - strip.Offset + 1));
                        newRightRow.Add(new Strip(0, strip.Offset + strip.Length - splitDistanceInPixelsFromInput - 1));
                    }
                }

                SilLeft.RunCodes.Add(newLeftRow);
                SilRight.RunCodes.Add(newRightRow);
            }

            // Only rows are trimmed, so each half keeps its full width even if its columns are
            // empty.
            TrimEmptyStripRowsFromSil(SilLeft);
            TrimEmptyStripRowsFromSil(SilRight);

            // A half whose rows are all empty has height 0 after trimming and is left out, so the
            // list may hold one or two silhouettes.
            if(SilLeft.Height>0)
                outList.Add(SilLeft);

            if (SilRight.Height>0)
                outList.Add(SilRight);

            return outList;
        }

        /// <summary>
        /// Example: height 10 and max 4 give 3 outputs of 3.333 each. The running targets 3.333,
        /// 6.667 and 10 round to sections of 3, 4 and 3. Rounding against the accumulated target
        /// keeps the sections adding up to the full height.
        /// </summary>
        public static List<SilData> VerticalSplit(SilData item, int maxVerticalSize)
        {
            if (maxVerticalSize <= 0)
                throw new ArgumentException("maxVerticalSize must be greater than zero");

            List<SilData> outList = new List<SilData>();

            int numOutputs = (int)Math.Ceiling(((double)item.Height)/maxVerticalSize);

            // A height of 0 also gives 0 outputs. Both cases return the input instance itself, not
            // a copy.
            if(numOutputs==0 || numOutputs == 1)
            {
                return new List<SilData>() { item };
            }

            double baseSilHeight = ((double)item.Height) / numOutputs;

            int vertStart = 0;
            double vertSplit = 0;

            while(numOutputs>0)
            {
                vertSplit += baseSilHeight;

                int sectionHeight = (int)Math.Round(vertSplit - vertStart, MidpointRounding.AwayFromZero);

                // GetRange makes a new outer list, but the row lists inside it are the same
                // objects as the input's rows.
                var insertionSil = new SilData() { Ulc = new XY(item.Ulc.X, item.Ulc.Y + vertStart), Width = item.Width, Height = sectionHeight, RunCodes = item.RunCodes.GetRange(vertStart, sectionHeight) };
                outList.Add(insertionSil);
                vertStart += sectionHeight;
                --numOutputs;
            }

            return outList;
        }

        /// <summary>
        /// Changes item in place. If every row is empty, preCount equals the row count, the height
        /// becomes 0 and no rows remain.
        /// </summary>
        public static void TrimEmptyStripRowsFromSil(SilData item)
        {
            int preCount = 0;
            while(preCount<item.RunCodes.Count && item.RunCodes[preCount].Count == 0)
            {
                ++preCount;
            }

            int postCount = 0;
            if(preCount<item.RunCodes.Count)
            {
                int fromLast = item.RunCodes.Count - 1;
                // At least one row is non-empty at this point, so the backward scan stops at it
                // before reaching index -1.
                while(item.RunCodes[fromLast].Count == 0 && fromLast>=0)
                {
                    ++postCount;
                    --fromLast;
                }
            }

            if(preCount!=0 || postCount!=0)
            {
                item.Ulc = new XY(item.Ulc.X, item.Ulc.Y + preCount);
                item.Height = item.Height - preCount - postCount;
                int range = item.RunCodes.Count - preCount - postCount;
                item.RunCodes = item.RunCodes.GetRange(preCount, range);
            }
        }

    }
}
