namespace ToolControlSystem.Enums
{
    public enum TagColors
    {
        /// <summary>
        /// Red starts at 1, so 0 is not a valid colour.
        /// </summary>
        Red = 1,
        Yellow,
        Green,
        Cyan,
        Blue,
        Magenta,
    }

    public static class ZoomIdConsts
    {
        public const TagColors ZOOM_ID_START_COLOR = TagColors.Cyan;
        public const TagColors ZOOM_ID_STOP_COLOR = TagColors.Green;
        /// <summary>
        /// The count is 6 - 1 + 1 - (3 - 4) = 7, because Cyan, the start colour, comes after Green,
        /// the stop colour.
        /// </summary>
        public const int ZOOM_ID_NUM_INTERNAL_COLORS =
            TagColors.Magenta - TagColors.Red + 1 - (TagColors.Green - ZOOM_ID_START_COLOR);
    }
}
