/*
 * Turns pixel arrays into bitmaps and WPF image sources, and aligns foam silhouettes to a drawer
 * photo on a background worker. AbstractImageArray gets ARGB pixels from a subclass and writes
 * them into a locked 32-bit bitmap, saved either to a file or to a frozen BitmapImage. Aligner
 * shifts every silhouette by a base offset, scales the drawer image into foam coordinates, then
 * groups nearby silhouettes. It aligns each group against the scaled image and applies that
 * group's adjustment before moving to the next. Its log builds up during the run and is written
 * once at the end, whether the run succeeds, fails or is cancelled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using ToolControlOperations.FileTransfer;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ToolControlSystem;
using ToolControlSystem.Enums;

namespace ToolControlOperations.FoamFiles
{
    public abstract class AbstractImageArray
    {
        protected AbstractImageArray(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public virtual int Width { get; }
        public virtual int Height { get; }

        /// <summary>
        /// The base returns Width*Height zeros, which is a black image. Both save methods copy
        /// exactly that many ints, so an override must return at least that many.
        /// </summary>
        protected virtual int[] GetArgbPixels()
        {
            return new int[Width * Height];
        }

        public void SaveAsBitmap(string filePath)
        {
            // In 32bpp RGB each pixel is one int and the high byte is ignored. Rows are therefore
            // exactly Width*4 bytes, and a single copy of Width*Height ints fills the whole
            // bitmap.
            using (var bitmap = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb))
            {
                var bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                IntPtr scan0 = bitmapData.Scan0;
                Marshal.Copy(GetArgbPixels(), 0, scan0, Width * Height);
                bitmap.UnlockBits(bitmapData);
                bitmap.Save(filePath);
            }
        }

        public ImageSource GetImageSource()
        {
            var bitmapImage = new BitmapImage();
            using (var memoryStream = new MemoryStream())
            {
                using (var bitmap = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb))
                {
                    var bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                    IntPtr scan0 = bitmapData.Scan0;
                    Marshal.Copy(GetArgbPixels(), 0, scan0, Width * Height);
                    bitmap.UnlockBits(bitmapData);
                    // Encoded as BMP in memory so WPF can decode it without a file.
                    bitmap.Save(memoryStream, ImageFormat.Bmp);
                }

                // Save leaves the stream positioned at its end; rewinding lets the decoder read
                // from the start.
                memoryStream.Seek(0, SeekOrigin.Begin);
                bitmapImage.BeginInit();
                // OnLoad decodes everything during EndInit, which is what allows the stream to be
                // closed right afterwards.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                bitmapImage.StreamSource = memoryStream;
                bitmapImage.EndInit();
                // Frozen so the returned image can be used from threads other than the one that
                // built it.
                bitmapImage.Freeze();
                memoryStream.Close();
            }
            return bitmapImage;
        }
    }

    /// <summary>
    /// This attribute makes Visual Studio open the class as code rather than in the component
    /// designer.
    /// </summary>
    [DesignerCategory("Code")]
    public class Aligner : BackgroundWorker
    {
        private readonly Image mDrawerImage; // image as captured by the HD camera
        private readonly double mDrawerImagePixelsPerFoamPoint; // relative to a fid-to-fid ratio.  Pixels per mil based on fid orientation verification
        private readonly double mAdditionalDrawerImageScaleFactor; // drawer image pixel scale factor (see: FoamUtilities.FID_TO_FID_IN_FULL_HD_PIXELS)
        private ParsedFoamFile mParsedFoamItems; // foam items containing the corresponding sil masks as extracted from laser FID original
        private readonly int mGroupingReach; // how big around are the sil masks?  A cluster radius: a sil mask also clusters with other sil masks out to this distance
        private readonly int mDrawerNumber;
        /// <summary>
        /// Restarted for each group to time that group's alignment.
        /// </summary>
        Stopwatch mStopWatch = new Stopwatch();
        /// <summary>
        /// Collects the run's messages, which are flushed to Common.Log once, in the finally block.
        /// </summary>
        StringBuilder mLog = new StringBuilder();

        public Aligner( ParsedFoamFile foamItems, Image drawerImage, double drawerImagePixelsPerFid, int drawerNumber, int groupingReach = 15, double additionalDrawerImageScaleFactor = 1.0)
        {
            // Both flags are required: without them, CancelAsync and ReportProgress throw
            // InvalidOperationException.
            this.WorkerSupportsCancellation = true;
            this.WorkerReportsProgress = true;
            mDrawerImage = drawerImage;
            mDrawerNumber = drawerNumber;
            mDrawerImagePixelsPerFoamPoint = SilStretcher.GetPixelsPerFoamPoint(drawerImagePixelsPerFid);
            mAdditionalDrawerImageScaleFactor = additionalDrawerImageScaleFactor;
            mParsedFoamItems = foamItems;
            mGroupingReach = groupingReach;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            try
            {
                // Builds the per-drawer diagnostics path with an empty file name and uses only
                // Directory. Only files in that folder are deleted, and a failed delete ends the
                // run through the catch below.
                var trainingDiagnosticsDirectory = new FileTypesLocator(new ToolControlSystem.Wcf.WcfFileTransferRequest { Type = FileTypes.DrawerTrainingDiagnostics, TypeIndex = mDrawerNumber, FileName = string.Empty}, restoreFromDefaultIfDoesNotExist: false).Directory;
                if (Directory.Exists(trainingDiagnosticsDirectory))
                {
                    mLog.AppendLine("Clearing diagnostics directory " + trainingDiagnosticsDirectory);
                    foreach (var file in new DirectoryInfo(trainingDiagnosticsDirectory).GetFiles()) file.Delete();
                }

                mLog.AppendLine(String.Format("Aligning foam with image.  {0}: {1:0.00}; {2}: {3}; {4}: {5: 0.00};",
                    nameof(mDrawerImagePixelsPerFoamPoint), mDrawerImagePixelsPerFoamPoint, 
                    nameof(mGroupingReach), mGroupingReach,
                    nameof(mAdditionalDrawerImageScaleFactor), mAdditionalDrawerImageScaleFactor
                ));

                // Every silhouette is moved by one offset, taken from the upper-left reference,
                // before any scaling or grouping. Later group adjustments build on this common
                // base.
                var upperLeftRefFromFoamItems = BaseOffset.GetUpperLeftFidRefPointFromFoamItems(mParsedFoamItems.FoamItems);
                var baseOffset = new BaseOffset(upperLeftRefFromFoamItems.Item1, upperLeftRefFromFoamItems.Item2, mDrawerImagePixelsPerFoamPoint);
                mLog.AppendLine(baseOffset.LogInfo());
                foreach (var foamItem in mParsedFoamItems.FoamItems)
                {
                    foamItem.Silhouette.ApplyAdjustment(baseOffset.AbsoluteOffset);
                }

                ReportProgress(0, "*Loading drawer image");
                // Example: 2.0 pixels per foam point times an extra scale of 1.5 gives 3.0, so a
                // 1920 x 1080 image becomes 640 x 360.
                var imagePixelsPerFoamPoint = mDrawerImagePixelsPerFoamPoint * mAdditionalDrawerImageScaleFactor;
                var imageInFoamCoordinates = GetHciImageInFoamCoordinates(mDrawerImage, imagePixelsPerFoamPoint);

                mLog.AppendLine(String.Format("Scaled drawer image dimensions {0} x {1}", imageInFoamCoordinates.Width, imageInFoamCoordinates.Height));
                // Max and Min throw on an empty FoamItems list; that exception is logged below and
                // handed on to the worker's caller.
                int foamMaxX = mParsedFoamItems.FoamItems.Max(fi => fi.Silhouette.Ulc.X + fi.Silhouette.Width) - 1;
                int foamMaxY = mParsedFoamItems.FoamItems.Max(fi => fi.Silhouette.Ulc.Y + fi.Silhouette.Height) - 1;
                int foamMinX = mParsedFoamItems.FoamItems.Min(fi => fi.Silhouette.Ulc.X);
                int foamMinY = mParsedFoamItems.FoamItems.Min(fi => fi.Silhouette.Ulc.Y);
                // These limits are used only for this log line. For a silhouette at X 10 with
                // Width 5, the max X is 10 + 5 - 1 = 14, the last column it covers.
                mLog.AppendLine(String.Format("Foam item coverage limits X: {0} - {1};  Y: {2} - {3}", foamMinX, foamMaxX, foamMinY, foamMaxY));
                var foamReferencePixel = imageInFoamCoordinates.GetAverageScorePixel(0.625, 0.125, mLog); // big bet "set window"
                // An invalid reference pixel stops the run before any group is aligned; the
                // exception is logged and rethrown below.
                if (!foamReferencePixel.IsValid)
                {
                    throw new Exception("invalid score reference pixel");
                }

                ReportProgress(0, "*Grouping foam items");
                // mGroupingReach is the cluster radius, and each resulting group is aligned as a
                // single mask.
                var groups = Grouper.CreateGroups(mParsedFoamItems.FoamItems, mGroupingReach);
                var groupNumber = 1;
                var groupCount = groups.Count;
                mLog.AppendLine(string.Format("Processing {0} groups", groupCount));
                foreach (var group in groups)
                {
                    mStopWatch.Restart();
                    mLog.Append(Grouper.GetLogInfoGroupMembersBeforeTune(groupNumber, groupCount, group));

                    ReportProgress(0, string.Format("{0} {1} - {2}.", "*Tuning tool silhouette group", groupNumber, groupCount));
                    var mask = new SilMask(group);
                    mLog.AppendLine(string.Format("mask initial window scaled: <{0}, {1}> ({2} x {3}) raw window: <{4}, {5}> ({6} x {7})"
                        , mask.Window.X, mask.Window.Y, mask.Width, mask.Height
                        , (int)(mask.Window.X * imagePixelsPerFoamPoint), (int)(mask.Window.Y * imagePixelsPerFoamPoint)
                        , (int)(mask.Width * imagePixelsPerFoamPoint), (int)(mask.Height * imagePixelsPerFoamPoint)
                    ));
                    XY adjustment;
                    // Any failure while aligning one group becomes a FoamAlignmentException. It
                    // carries a foam-coordinate Bitmap of the drawer image, the parsed items, the
                    // mask window and the group, and that Bitmap is not disposed here.
                    try
                    {
                        adjustment = mask.AlignSilMaskToImage(imageInFoamCoordinates, foamReferencePixel, this, groupNumber, mDrawerNumber);
                    }
                    catch (Exception)
                    {
                        throw new FoamAlignmentException(GetImageInFoamCoordinates(mDrawerImage, imagePixelsPerFoamPoint), mParsedFoamItems, mask.Window, group);
                    }

                    // Cancellation is checked only after a group finishes aligning. That group's
                    // adjustment is then not applied, but earlier groups keep theirs.
                    if (CancellationPending)
                    {
                        mLog.AppendLine("Process cancelled");
                        e.Cancel = true;
                        return;
                    }

                    mStopWatch.Stop();
                    mLog.AppendLine(string.Format("Adjustment <{0}, {1}> took {2} mSec", adjustment.X, adjustment.Y, mStopWatch.ElapsedMilliseconds));
                    mLog.AppendLine(String.Empty);
                    // Each group's adjustment is applied to its members before the next group is
                    // aligned.
                    foreach (var item in group)
                    {
                        item.Silhouette.ApplyAdjustment(adjustment);
                    }
                    groupNumber++;
                }

            }
            catch (FoamAlignmentException fex)
            {
                mLog.AppendLine("Failed to align group");
                // keep the exception so the aligner subscriber can handle it appropriately
                throw fex;
            }
            catch (Exception ex)
            {
                // Other failures are logged in full and rethrown; BackgroundWorker then hands them
                // to the RunWorkerCompleted handler as its Error.
                mLog.AppendLine(ex.ToString());
                throw;
            }
            finally
            {
                // Runs on success, failure and cancellation, so each run writes its log once.
                mStopWatch.Stop();
                Common.Log.Write(mLog.ToString());
            }
        }


        /// <summary>
        /// Each target size is the original dimension divided by pixels per foam point, then
        /// rounded. The scaled Bitmap is disposed as soon as the ImageHci constructor returns. Both
        /// callers pass mDrawerImage, which is also the image that gets scaled.
        /// </summary>
        private ImageHci GetHciImageInFoamCoordinates(Image originalBitmap, double imagePixelsPerFoamPoint)
        {
            var foamPointImageHeight = (int)Math.Round(originalBitmap.Height / imagePixelsPerFoamPoint);
            var foamPointImageWidth = (int)Math.Round(originalBitmap.Width / imagePixelsPerFoamPoint);

            using (var scaledImage = new Bitmap(mDrawerImage, foamPointImageWidth, foamPointImageHeight))
            {
                return new ImageHci(scaledImage);
            }
        }

        /// <summary>
        /// Uses the same sizing as above but returns the Bitmap itself, so the caller owns it and
        /// must dispose it; here it is handed to FoamAlignmentException.
        /// </summary>
        private Bitmap GetImageInFoamCoordinates(Image originalBitmap, double imagePixelsPerFoamPoint)
        {
            var foamPointImageHeight = (int)Math.Round(originalBitmap.Height / imagePixelsPerFoamPoint);
            var foamPointImageWidth = (int)Math.Round(originalBitmap.Width / imagePixelsPerFoamPoint);
            return new Bitmap(mDrawerImage, foamPointImageWidth, foamPointImageHeight);
        }
    }
}
