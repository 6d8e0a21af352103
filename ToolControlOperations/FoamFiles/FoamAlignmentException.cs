using System;
using System.Collections.Generic;
using System.Drawing;

namespace ToolControlOperations.FoamFiles
{
    /// <summary>
    /// A group of foam items could not be aligned to the drawer image. It carries the drawer image
    /// scaled to foam points (which it now owns), the foam file, the group's window and the group,
    /// so that the failure can be shown.
    /// </summary>
    public class FoamAlignmentException : Exception
    {
        public FoamAlignmentException(Bitmap image, ParsedFoamFile foamFile, Rectangle window, List<FoamFileItem> group)
            : base($"Foam items in window <{window.X}, {window.Y}> ({window.Width} x {window.Height}) could not be aligned to the drawer image")
        {
            Image = image;
            FoamFile = foamFile;
            Window = window;
            Group = group;
        }

        public Bitmap Image { get; }

        public ParsedFoamFile FoamFile { get; }

        public Rectangle Window { get; }

        public List<FoamFileItem> Group { get; }
    }
}
