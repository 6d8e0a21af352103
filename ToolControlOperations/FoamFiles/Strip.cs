namespace ToolControlOperations.FoamFiles
{
    /// <summary>
    /// One run of filled points in a silhouette row: Offset from the row's left edge and Length.
    /// </summary>
    public struct Strip
    {
        public Strip(int offset, int length)
        {
            Offset = offset;
            Length = length;
        }

        public int Offset { get; }

        public int Length { get; set; }
    }
}
