namespace ToolControlSystem.Enums
{
    /// <summary>
    /// The numeric values are the image metadata type codes that are stored (2 ASCII, 4 a 32-bit
    /// long), so they must not be renumbered.
    /// </summary>
    public enum ArchiveImageMetadataTypes
    {
        AsciiStringZeroTerm = 2,
        Long = 4
    }

    /// <summary>
    /// Numeric metadata tag ids; keep the values exactly as they are.
    /// </summary>
    public enum ArchiveImageMetadataCodes
    {
        ImageFidsPerPixelDouble = 0x2,
        ImageTitle = 0x10e,
        ImageFidsPerPixelString = 0x9286,
    }
}
