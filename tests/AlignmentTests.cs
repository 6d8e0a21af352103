/*
 * Checks the camera-image alignment code. Aligner is a background worker that moves each foam
 * item's silhouette to where its cut-out shows in a bitmap, and it hands failures to its caller
 * through its completion event. The tests also cover the hue/chroma pixels and the score image
 * that the aligner works on. Every test image is painted with GDI+ from two fixed colours, so each
 * expected position and score can be worked out by hand.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using ToolControlOperations.FoamFiles;
using Xunit;

namespace Tests
{
    public class AlignmentTests
    {
        /// <summary>
        /// Every test image is painted from these two colours: foam as the background and cut-outs
        /// over it.
        /// </summary>
        private static readonly Color Foam = Color.FromArgb(40, 70, 140);
        private static readonly Color Cutout = Color.FromArgb(200, 190, 50);

        [Fact]
        public void AlignerMovesEachGroupOntoTheToolsInTheImage()
        {
            // A stock circle and an L-shaped wrench near each other, and a long tool further away.
            string text = "CUSTOMER Acme\n" +
                "StockCircles C-1\nULC 80 80\nLRC 85 85\n" + string.Concat(Enumerable.Repeat("1 1 4\n", 6)) +
                "StockLocations W-1\nPOSITION S-1\nDESCRIPTION Wrench\nULC 100 100\nLRC 129 111\n" + string.Concat(Enumerable.Repeat("1 0 30\n", 6)) + string.Concat(Enumerable.Repeat("1 0 8\n", 6)) +
                "StockLocations B-1\nPOSITION S-2\nDESCRIPTION Bar\nULC 200 150\nLRC 211 179\n" + string.Concat(Enumerable.Repeat("1 2 8\n", 30));
            var foam = FoamFileTests.Parse(text);

            // The camera image starts at the items' upper-left corner (80, 80), at 2 pixels a foam
            // point, and shows the cut-outs 4 points right of and 3 points below where the foam
            // file puts them.
            const int scale = 2, shiftX = 4, shiftY = 3;
            // 360 × 240 pixels is 180 × 120 foam points, which holds every item from (80, 80) to
            // (211, 179) even after the (4, 3) shift.
            using (var image = new Bitmap(180 * scale, 120 * scale))
            {
                using (var graphics = Graphics.FromImage(image))
                using (var brush = new SolidBrush(Cutout))
                {
                    graphics.Clear(Foam);
                    foreach (var sil in foam.FoamItems.Select(i => i.Silhouette))
                    {
                        for (int row = 0; row < sil.RunCodes.Count; row++)
                        {
                            foreach (var strip in sil.RunCodes[row])
                            {
                                // Each strip becomes a rectangle one row (scale pixels) high; a
                                // wrench strip at offset 0 starts at x = (100 − 80 + 0 + 4) × 2 =
                                // 48 pixels and y = (100 − 80 + row + 3) × 2.
                                graphics.FillRectangle(brush, (sil.Ulc.X - 80 + strip.Offset + shiftX) * scale, (sil.Ulc.Y - 80 + row + shiftY) * scale, strip.Length * scale, scale);
                            }
                        }
                    }
                }

                // The corners are copied into new Points before running, because the aligner
                // rewrites each silhouette's Ulc in place and the old values are needed for the
                // expected results.
                var before = foam.FoamItems.Select(i => new Point(i.Silhouette.Ulc.X, i.Silhouette.Ulc.Y)).ToList();
                var aligner = new Aligner(foam, image, scale * 864 / 25.4, 7);
                // Completion is signalled from RunWorkerCompleted. Wait returns false after 60
                // seconds, so a stuck aligner fails the assertion instead of hanging the run.
                var done = new ManualResetEventSlim();
                Exception error = null;
                int progressReports = 0;
                // ProgressChanged may be raised off the test thread, so the count uses
                // Interlocked.
                aligner.ProgressChanged += (s, e) => Interlocked.Increment(ref progressReports);
                aligner.RunWorkerCompleted += (s, e) => { error = e.Error; done.Set(); };
                aligner.RunWorkerAsync();
                Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
                Assert.Null(error);

                for (int i = 0; i < before.Count; i++)
                {
                    var ulc = foam.FoamItems[i].Silhouette.Ulc;
                    // Expected corners are in image points counted from the image origin: the
                    // wrench at (100, 100) must end at (100 − 80 + 4, 100 − 80 + 3) = (24, 23).
                    Assert.Equal(new Point(before[i].X - 80 + shiftX, before[i].Y - 80 + shiftY), new Point(ulc.X, ulc.Y));
                }
                Assert.True(progressReports > 0);
            }

            // Each group's score image is kept in the drawer's diagnostics folder.
            string diagnostics = Path.Combine(FileLocationTests.ProgramData, "TrainingDiagnostics", "Drawer 7");
            // Three items yield two group images, which matches the circle and wrench lying
            // together and the bar lying apart. The folder is then deleted so the next run starts
            // empty.
            Assert.Equal(new[] { "Group1.bmp", "Group2.bmp" }, Directory.GetFiles(diagnostics).Select(Path.GetFileName).OrderBy(n => n));
            Directory.Delete(diagnostics, true);
        }

        [Fact]
        public void AlignerHandsAFailureToItsCaller()
        {
            // A black image has no foam colour to score against, so nothing can be aligned.
            var foam = FoamFileTests.Parse("CUSTOMER Acme\nStockCircles C-1\nULC 80 80\nLRC 85 85\n" + string.Concat(Enumerable.Repeat("1 1 4\n", 6)));
            // A new Bitmap is all transparent black, so no pixel can serve as a valid score
            // reference.
            using (var image = new Bitmap(40, 40))
            {
                var aligner = new Aligner(foam, image, 2 * 864 / 25.4, 8);
                var done = new ManualResetEventSlim();
                Exception error = null;
                aligner.RunWorkerCompleted += (s, e) => { error = e.Error; done.Set(); };
                aligner.RunWorkerAsync();
                Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
                // The worker's exception reaches the caller as e.Error. The ?. operator turns a
                // missing error into a failed comparison rather than a NullReferenceException.
                Assert.Equal("invalid score reference pixel", error?.Message);
            }
        }

        [Fact]
        public void ScorePixelsAreTheFoamColourDistance()
        {
            using (var bitmap = new Bitmap(20, 10))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Foam);
                    graphics.FillRectangle(new SolidBrush(Cutout), 10, 0, 10, 10);
                    // Layout: columns 0–9 are foam and 10–19 are cut-out, with a 2 × 2 black block
                    // in the top-left corner.
                    graphics.FillRectangle(Brushes.Black, 0, 0, 2, 2);
                }
                var hci = new ImageHci(bitmap);
                Assert.Equal(20 * 10, hci.Pixels.Length);
                Assert.False(hci.Pixels[0].IsValid);            // black
                Assert.False(new PixelHCI(255, 10, 10).IsValid); // saturated
                PixelHCI reference = hci.GetAverageScorePixel(0.25, 0.5, null);
                Assert.True(reference.IsValid);
                Assert.Equal(new PixelHCI(Foam.R, Foam.G, Foam.B).Hue, reference.Hue);
                // Chroma here is half the max−min spread: (140 − 40) / 2 = 50. The averaged
                // reference keeps the foam's hue despite the black corner and the cut-out half.
                Assert.Equal((140 - 40) / 2, reference.Chroma);
                Assert.Equal(new PixelHCI(0, 0, 255).Hue, (new PixelHCI(0, 0, 254).Hue));
                // Hue is on a 0–255 circle. A third of a 256-step circle is about 85.3, stored as
                // 85 for green, and two thirds is about 170.7, stored as 171 for blue.
                Assert.Equal(new[] { 0, 85, 171 }, new[] { new PixelHCI(200, 0, 0).Hue, new PixelHCI(0, 200, 0).Hue, new PixelHCI(0, 0, 200).Hue });

                // The score window covers the image from column 5 with 2 points of overscan.
                var score = new ToolScoreImage(hci, new Rectangle(7, 2, 6, 4), 2, reference);
                // Overscan widens each side by 2: width 6 + 2 × 2 = 10 and height 4 + 2 × 2 = 8,
                // so the window starts at image pixel (5, 0).
                Assert.Equal(new[] { 10, 8 }, new[] { score.Width, score.Height });
                // ScoreArray is row-major with Width columns. Index 22 is row 2, column 2, which
                // is image pixel (7, 2) and lies on foam. Index 26 is pixel (11, 2), which lies
                // inside the cut-out.
                Assert.Equal(1, score.ScoreArray[2 * 10 + 2]);                     // foam
                Assert.True(score.ScoreArray[2 * 10 + 6] > 64);                   // the cut-out
            }
        }
    }
}
