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
        /// The six colours less the start and stop colours: 6 - 1 + 1 - 2 = 4.
        /// </summary>
        public const int ZOOM_ID_NUM_INTERNAL_COLORS =
            TagColors.Magenta - TagColors.Red + 1 - 2;
    }
}
