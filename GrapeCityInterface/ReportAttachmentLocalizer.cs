namespace GrapeCityInterface
{
    public static class ReportAttachmentLocalizer
    {
        /// <summary>The format's text for the current UI culture, or its name where there is none.</summary>
        public static string GetLocalized(ReportAttachmentTypes type)
        {
            return AttachmentStrings.ResourceManager.GetString("ReportAttachmentTypes_" + type) ?? type.ToString();
        }
    }
}
