using System.Collections.Generic;
using System.Linq;

namespace ToolControlOperations.FoamFiles
{
    /// <summary>
    /// A silhouette: its window (upper-left corner, width and height in foam points) and one row of
    /// run codes per point of height. Ulc is null and Width and Height are -1 until they are read.
    /// </summary>
    public class SilData
    {
        public XY Ulc { get; set; }

        public int Width { get; set; } = -1;

        public int Height { get; set; } = -1;

        public List<List<Strip>> RunCodes { get; set; } = new List<List<Strip>>();

        /// <summary>
        /// Moves the window by the adjustment; the run codes are relative to it and stay as they are.
        /// </summary>
        public void ApplyAdjustment(XY adjustment)
        {
            Ulc = new XY(Ulc.X + adjustment.X, Ulc.Y + adjustment.Y);
        }

        public bool IsMatch(SilData other)
        {
            return other != null
                && Ulc?.X == other.Ulc?.X && Ulc?.Y == other.Ulc?.Y
                && Width == other.Width && Height == other.Height
                && RunCodes.Count == other.RunCodes.Count
                && RunCodes.Zip(other.RunCodes, (row, otherRow) => row.SequenceEqual(otherRow)).All(same => same);
        }

        /// <summary>
        /// True when this window lies wholly inside the container's window.
        /// </summary>
        public bool IsRectangleCompletelyBoundByItemRectangle(SilData container)
        {
            return Ulc.X >= container.Ulc.X && Ulc.Y >= container.Ulc.Y
                && Ulc.X + Width <= container.Ulc.X + container.Width
                && Ulc.Y + Height <= container.Ulc.Y + container.Height;
        }

        /// <summary>
        /// True when every filled point of this silhouette lies inside the container's window, even
        /// if this window does not.
        /// </summary>
        public bool IsRunCodesWithinRectangle(SilData container)
        {
            for (int row = 0; row < RunCodes.Count; row++)
            {
                int y = Ulc.Y + row;
                foreach (var strip in RunCodes[row])
                {
                    int left = Ulc.X + strip.Offset;
                    int right = left + strip.Length - 1;
                    if (y < container.Ulc.Y || y >= container.Ulc.Y + container.Height
                        || left < container.Ulc.X || right >= container.Ulc.X + container.Width)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
