/*
 * Exercises the foam file parser and the silhouette tools on real temporary files and small
 * hand-built silhouettes. Parse writes text to a temporary file, passes the path to
 * FoamFileParser.ParseFoamFile and deletes the file in finally. The sample drawer text (a pallet,
 * its child, a loose item and a stock circle) feeds the parse, write-back and bitmap tests. Sil
 * builds silhouettes from rows of offset and length pairs for the stretch, rotate, split, matrix,
 * widening and trimming tests, and SameSil compares them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using ToolControlOperations.FoamFiles;
using Xunit;

namespace Tests
{
    public class FoamFileTests
    {
        private static string Rows(int count, string row) => string.Concat(Enumerable.Repeat(row + "\n", count));

        /// <summary>A pallet S-1 holding silhouette S-2, a loose silhouette S-3 and a stock circle.</summary>
        private static readonly string Drawer =
            "CUSTOMER Acme\nKIT_NAME Mechanics\nVERSION 3\n\nDrawer.s2.d1\n96\n" +
            "StockWindows P-1\nPOSITION S-1\nDESCRIPTION Tray\nULC 10 10\nLRC 29 24\n" + Rows(15, "1 0 20") +
            "Silhouette W-1\nPOSITION S-2\nPARENT_POSITION S-1\nDESCRIPTION Wrench\nULC 12 12\nLRC 21 15\n" + Rows(4, "2 0 4 6 4") +
            "StockLocations H-1\nTOOL_BOX_ID 100\nPOSITION S-3\nDESCRIPTION Hammer\nULC 40 10\nLRC 44 14\n" + Rows(5, "1 1 3") +
            "StockCircles C-1\nULC 50 30\nLRC 51 31\n" + Rows(2, "1 0 2");

        internal static ParsedFoamFile Parse(string text, Encoding encoding = null)
        {
            string path = Path.GetTempFileName();
            try
            {
                // With no encoding given, the text is written as UTF-8 without a byte-order mark;
                // the first test passes UTF-16 instead, so the parser is checked on both.
                File.WriteAllText(path, text, encoding ?? new UTF8Encoding(false));
                return FoamFileParser.ParseFoamFile(path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ParsesHeaderItemsAndRunCodes()
        {
            var foam = Parse(Drawer, Encoding.Unicode);
            Assert.Equal("Acme", foam.HeaderInfo.CUSTOMER);
            Assert.Equal("3", foam.HeaderInfo.VERSION);
            Assert.Equal(4, foam.FoamItems.Count);
            Assert.All(foam.FoamItems, i => Assert.Null(i.Condition));
            Assert.True(foam.Validate());

            var pallet = foam.FoamItems[0];
            Assert.Equal(FoamObjectTypes.Pallet, pallet.Type);
            // LineNumber 7 is the 1-based line of StockWindows P-1, after three header lines, the
            // blank line, Drawer.s2.d1 and 96. SNumber 1 comes from POSITION S-1, and a
            // StockWindows block is typed Pallet.
            Assert.Equal(new object[] { "P-1", "Tray", 1, 7 }, new object[] { pallet.PartNumber, pallet.Description, pallet.SNumber, pallet.LineNumber });
            // ULC and LRC are both inclusive, so ULC 10 10 to LRC 29 24 gives 29 - 10 + 1 = 20
            // wide and 24 - 10 + 1 = 15 high.
            Assert.Equal(new[] { 10, 10, 20, 15 }, new[] { pallet.Silhouette.Ulc.X, pallet.Silhouette.Ulc.Y, pallet.Silhouette.Width, pallet.Silhouette.Height });
            var child = foam.FoamItems[1];
            Assert.Equal(FoamObjectTypes.Silhouette, child.Type);
            Assert.Equal(1, child.ParentSNumber);
            // Index 3 is the fourth row, "2 0 4 6 4": a strip count of two, then the offset and
            // length pairs (0,4) and (6,4).
            Assert.Equal(new[] { new Strip(0, 4), new Strip(6, 4) }, child.Silhouette.RunCodes[3]);
            Assert.True(child.Silhouette.IsRectangleCompletelyBoundByItemRectangle(pallet.Silhouette));
            Assert.Equal(FoamObjectTypes.StockLocations, foam.FoamItems[2].Type);
            Assert.Null(foam.FoamItems[2].ParentSNumber);
            Assert.False(foam.FoamItems[3].IsToolType());
            Assert.True(foam.FoamItems[3].IsSentToCameras());
            Assert.Equal(2, foam.FoamItems[3].Silhouette.RunCodes.Count);
        }

        /// <summary>
        /// Each text holds one fault that must land as the first item's Condition. The faults are:
        /// no POSITION; POSITION twice; LRC left of ULC; a strip from offset 3, four long, ending
        /// at 7 in a five-wide window; a two-row window with one run-code row; a file ending after
        /// ULC; two items sharing S-5; a parent S-9 that no item has; and a pallet that nothing
        /// names as parent.
        /// </summary>
        [Theory]
        [InlineData("StockLocations A\nDESCRIPTION x\nULC 0 0\nLRC 0 0\n1 0 1\n", FoamFileParseConditionTypes.MissingToken)]
        [InlineData("StockLocations A\nPOSITION S-1\nPOSITION S-2\nULC 0 0\nLRC 0 0\n1 0 1\n", FoamFileParseConditionTypes.DuplicateToken)]
        [InlineData("StockLocations A\nPOSITION S-1\nULC 5 5\nLRC 3 5\n", FoamFileParseConditionTypes.InvalidWindow)]
        [InlineData("StockLocations A\nPOSITION S-1\nULC 0 0\nLRC 4 0\n1 3 4\n", FoamFileParseConditionTypes.RunCodeExceedsWindow)]
        [InlineData("StockLocations A\nPOSITION S-1\nULC 0 0\nLRC 4 1\n1 0 2\n", FoamFileParseConditionTypes.RunCodeParsingError)]
        [InlineData("StockLocations A\nPOSITION S-1\nULC 0 0\n", FoamFileParseConditionTypes.ParsingError)]
        [InlineData("StockLocations A\nPOSITION S-5\nULC 0 0\nLRC 0 0\n1 0 1\nStockLocations B\nPOSITION S-5\nULC 9 9\nLRC 9 9\n1 0 1\n", FoamFileParseConditionTypes.DuplicatePositionCode)]
        [InlineData("Silhouette A\nPOSITION S-2\nPARENT_POSITION S-9\nULC 0 0\nLRC 0 0\n1 0 1\n", FoamFileParseConditionTypes.ParentIdNotAPallet)]
        [InlineData("Pallet A\nPOSITION S-1\nULC 0 0\nLRC 0 0\n1 0 1\n", FoamFileParseConditionTypes.PalletContainsNoChildren)]
        public void EachFaultIsRecordedOnItsItem(string items, FoamFileParseConditionTypes expected)
        {
            var foam = Parse("CUSTOMER x\n" + items);
            Assert.Equal(expected, foam.FoamItems[0].Condition.Type);
            // Passes if the whole file fails Validate or some item fails IsValidInfo, so each
            // fault must show up in at least one of the two checks.
            Assert.False(foam.Validate() && foam.FoamItems.All(i => i.IsValidInfo()));
        }

        [Fact]
        public void WrittenFileParsesBackTheSame()
        {
            var foam = Parse(Drawer);
            // The folder does not exist yet, so WriteToFile has to create it for the read-back to
            // succeed; the finally block removes it with its contents.
            string path = Path.Combine(Path.GetTempPath(), "tcs-" + Path.GetRandomFileName(), "Drawer1.txt");
            try
            {
                FoamFileParser.WriteToFile(path, 1, foam);
                var read = FoamFileParser.ParseFoamFile(path);
                Assert.Equal("Mechanics", read.HeaderInfo.KIT_NAME);
                Assert.Equal(foam.FoamItems.Count, read.FoamItems.Count);
                Assert.All(foam.FoamItems.Zip(read.FoamItems, (a, b) => a.IsMatch(b)), Assert.True);

                var stream = new MemoryStream();
                new FoamFileParser().WriteFoamFile(stream, 1, foam);
                // The stream writer must produce exactly the bytes the file writer wrote.
                Assert.Equal(File.ReadAllBytes(path), stream.ToArray());
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(path), true);
            }
        }

        [Fact]
        public void RendersTheLayout()
        {
            var foam = Parse(Drawer);
            // 52 is the stock circle's LRC x of 51 plus one, and 32 is likewise its LRC y of 31
            // plus one.
            Assert.Equal(52, foam.Width);   // the right-most edge
            Assert.Equal(32, foam.Height);
            string path = Path.Combine(Path.GetTempPath(), "tcs-" + Path.GetRandomFileName() + ".bmp");
            try
            {
                foam.SaveAsBitmap(path);
                using (var bitmap = new Bitmap(path))
                {
                    Assert.Equal(new Size(52, 32), bitmap.Size);
                    int Rgb(int x, int y) => bitmap.GetPixel(x, y).ToArgb() & 0xFFFFFF;
                    Assert.Equal(Color.Blue.ToArgb() & 0xFFFFFF, Rgb(0, 0));
                    Assert.Equal(Color.Orange.ToArgb() & 0xFFFFFF, Rgb(10, 10));     // pallet
                    Assert.Equal(Color.Purple.ToArgb() & 0xFFFFFF, Rgb(12, 12));     // its child
                    // Column 16 is offset 4 in the child's first row, between its strips over
                    // columns 12 to 15 and 18 to 21, so the pallet's colour shows through.
                    Assert.Equal(Color.Orange.ToArgb() & 0xFFFFFF, Rgb(16, 12));     // gap in the child
                    // The row "1 1 3" starts one column in from ULC x 40, so column 41 is the
                    // first filled point.
                    Assert.Equal(Color.Black.ToArgb() & 0xFFFFFF, Rgb(41, 10));      // loose silhouette
                    Assert.Equal(Color.Yellow.ToArgb() & 0xFFFFFF, Rgb(50, 30));     // stock circle
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Height is the number of rows, and each row is a flat list of offset and length pairs: {
        /// 0, 2, 4, 2 } means strips (0,2) and (4,2), and an empty array means an empty row.
        /// </summary>
        private static SilData Sil(int x, int y, int width, params int[][] rows) => new SilData
        {
            Ulc = new XY(x, y), Width = width, Height = rows.Length,
            RunCodes = rows.Select(r => Enumerable.Range(0, r.Length / 2).Select(i => new Strip(r[2 * i], r[2 * i + 1])).ToList()).ToList()
        };

        private static void SameSil(SilData expected, SilData actual) => Assert.True(expected.IsMatch(actual), $"<{actual.Ulc.X},{actual.Ulc.Y}> {actual.Width}x{actual.Height}: " + string.Join(" | ", actual.RunCodes.Select(r => string.Join(" ", r.Select(s => $"{s.Offset}+{s.Length}")))));

        [Fact]
        public void SilhouetteOperations()
        {
            Assert.Equal(1.0, SilStretcher.GetPixelsPerFoamPoint(864 / 25.4), 9);
            // Output rows take the nearest source row, halves rounded away from zero.
            SameSil(Sil(4, 6, 6, new[] { 0, 2, 4, 2 }, new[] { 2, 2 }, new[] { 2, 2 }, new[] { 2, 2 }),
                SilStretcher.StretchSilByScaleFactor(Sil(2, 3, 3, new[] { 0, 1, 2, 1 }, new[] { 1, 1 }), 2.0));

            // A quarter turn clockwise: the bottom row becomes the left column.
            SameSil(Sil(12, 10, 2, new[] { 0, 2 }, new[] { 1, 1 }, new int[0]), SilRotater.RotateSil90DegCW(Sil(10, 10, 3, new[] { 0, 2 }, new[] { 0, 1 })));

            // The window covers columns 10 to 19. The left half keeps columns 10 to 14, which only
            // row 0's strip (columns 12 to 16) reaches, so it is one row of (2,3). The right half
            // spans 15 to 19, giving (0,2) from row 0 and (2,2) from row 1's columns 17 to 18.
            var halves = SilSplitter.HorizontalSplit(Sil(10, 0, 10, new[] { 2, 5 }, new[] { 7, 2 }), 14);
            SameSil(Sil(10, 0, 5, new[] { 2, 3 }), halves[0]);
            SameSil(Sil(15, 0, 5, new[] { 0, 2 }, new[] { 2, 2 }), halves[1]);
            Assert.Throws<System.ArgumentException>(() => SilSplitter.HorizontalSplit(Sil(10, 0, 10, new[] { 0, 1 }), 20));
            // Ten rows at y 5 to 14, with a split value of 4, come back as bands of 3, 4 and 3
            // rows, each starting where the previous one ended.
            var bands = SilSplitter.VerticalSplit(Sil(0, 5, 1, Enumerable.Repeat(new[] { 0, 1 }, 10).ToArray()), 4);
            Assert.Equal(new[] { 3, 4, 3 }, bands.Select(b => b.Height));
            Assert.Equal(new[] { 5, 8, 12 }, bands.Select(b => b.Ulc.Y));

            var matrixSil = Sil(0, 0, 5, new[] { 0, 2, 3, 2 }, new int[0], new[] { 4, 1 });
            var matrix = SilToMatrix.SilRunCodesToMatrix(matrixSil);
            Assert.Equal(new[] { 255, 255, 0, 255, 255, 0, 0, 0, 0, 0, 0, 0, 0, 0, 255 }, matrix);
            Assert.Equal(matrixSil.RunCodes, SilToMatrix.MatrixToSilRunCodes(matrix, 5, 3));
            var circle = new int[25];
            SilToMatrix.FillCircleInMatrix(circle, 5, 5, 2, 7);
            Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 7, 7, 7, 0, 0, 7, 7, 7, 0, 0, 7, 7, 7, 0, 0, 0, 0, 0, 0 }, circle);
        }

        [Fact]
        public void MinimumFeatureWideningGrowsTheWindow()
        {
            // A one-point-wide, three-point-high line at the left edge, widened to three points.
            var line = Sil(10, 10, 4, new[] { 0, 1 }, new[] { 0, 1 }, new[] { 0, 1 });
            SilMinFeatureEnforcer.ExpandSilFeaturesToMinSize(line, 3);
            // The one-wide column at x 10 grows one point to each side, to columns 9 to 11. The
            // window's ULC moves left to 9 and its width grows from 4 to 5, so the right edge
            // stays at 13.
            SameSil(Sil(9, 10, 5, new[] { 0, 3 }, new[] { 0, 3 }, new[] { 0, 3 }), line);

            var wide = Sil(0, 0, 3, new[] { 0, 3 }, new[] { 0, 3 }, new[] { 0, 3 });
            SilMinFeatureEnforcer.ExpandSilFeaturesToMinSize(wide, 3);
            SameSil(Sil(0, 0, 3, new[] { 0, 3 }, new[] { 0, 3 }, new[] { 0, 3 }), wide);
        }

        [Fact]
        public void ItemsBehindTheDrawerBackAreTrimmed()
        {
            FoamFileItem Item(FoamObjectTypes type, SilData sil) => new FoamFileItem { Type = type, Silhouette = sil, PartNumber = "x", SNumber = 1 };
            var behind = Item(FoamObjectTypes.StockCircles, Sil(0, 0, 2, new[] { 0, 2 }, new[] { 0, 2 }));
            var across = Item(FoamObjectTypes.StockLocations, Sil(5, 1, 2, new[] { 0, 1 }, new[] { 1, 1 }, new[] { 0, 2 }));
            var items = new List<FoamFileItem> { behind, across };
            // With the back line at y 3, behind (rows 0 and 1) is dropped from the list. Across
            // (rows 1 to 3) keeps only row 3 with its strip (0,2).
            SilTrimmer.TrimFoamItemsInBackOfDrawer(items, 3);
            Assert.Equal(new[] { across }, items);
            Assert.Equal(1, across.Silhouette.Height);
            Assert.Equal(3, across.Silhouette.Ulc.Y);   // the row left sits on the back line
            Assert.Equal(new[] { new Strip(0, 2) }, across.Silhouette.RunCodes.Single());

            // A tool wholly behind the back line is an error, and nothing is removed.
            var tools = new List<FoamFileItem> { Item(FoamObjectTypes.StockLocations, Sil(0, 0, 1, new[] { 0, 1 })), Item(FoamObjectTypes.KerfGuide, Sil(0, 0, 1, new[] { 0, 1 })) };
            Assert.ThrowsAny<System.Exception>(() => SilTrimmer.TrimFoamItemsInBackOfDrawer(tools, 5));
            Assert.Equal(2, tools.Count);
        }
    }
}
