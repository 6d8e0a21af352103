namespace GrapeCityInterface
{
    /// <summary>The file formats a scheduled report is attached in.</summary>
    public enum ReportAttachmentTypes
    {
        Pdf,
        Excel,
        Csv
    }
}
