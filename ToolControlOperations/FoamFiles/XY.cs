namespace ToolControlOperations.FoamFiles
{
    /// <summary>
    /// A point or a shift in foam points: +X right, +Y down.
    /// </summary>
    public class XY
    {
        public XY(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; }

        public int Y { get; }
    }
}
