using System;
using System.Collections.Generic;
using System.Linq;

namespace ToolControlOperations.FoamFiles
{
    /// <summary>
    /// The drawer image starts at the upper-left corner of the area the foam items cover. This is
    /// that reference point, and the shift that moves the items from foam-file coordinates into
    /// image coordinates (foam points from the image's upper-left corner).
    /// </summary>
    public class BaseOffset
    {
        private readonly int mX;
        private readonly int mY;
        private readonly double mPixelsPerFoamPoint;

        public BaseOffset(int x, int y, double pixelsPerFoamPoint)
        {
            mX = x;
            mY = y;
            mPixelsPerFoamPoint = pixelsPerFoamPoint;
        }

        /// <summary>
        /// The smallest X and the smallest Y of the items' windows.
        /// </summary>
        public static Tuple<int, int> GetUpperLeftFidRefPointFromFoamItems(List<FoamFileItem> foamItems)
        {
            return Tuple.Create(foamItems.Min(fi => fi.Silhouette.Ulc.X), foamItems.Min(fi => fi.Silhouette.Ulc.Y));
        }

        public XY AbsoluteOffset => new XY(-mX, -mY);

        public string LogInfo()
        {
            return string.Format("Base offset <{0}, {1}> points, <{2:0.0}, {3:0.0}> pixels", mX, mY, mX * mPixelsPerFoamPoint, mY * mPixelsPerFoamPoint);
        }
    }
}
