namespace ToolControlOperations.FoamFiles
{
    /// <summary>
    /// Item types of a foam file. The names are read from the file, case-insensitively, so they
    /// must not change. Undefined is 0 and never names an item. A pallet (S1) is a stock window
    /// that holds other items, and a silhouette (S2) a stock location that may sit in a pallet, so
    /// each shares its value with that tool type.
    /// </summary>
    public enum FoamObjectTypes
    {
        Undefined,
        StockWindows,
        StockLocations,
        StockCircles,
        SetupSpacers,
        OutlinesOnly,
        KerfGuide,
        Pallet = StockWindows,
        Silhouette = StockLocations
    }

    /// <summary>
    /// What is wrong with a parsed foam item.
    /// </summary>
    public enum FoamFileParseConditionTypes
    {
        ParsingError,
        MissingToken,
        DuplicateToken,
        InvalidWindow,
        RunCodeExceedsWindow,
        RunCodeParsingError,
        DuplicatePositionCode,
        ParentIdNotAPallet,
        PalletContainsNoChildren
    }
}
