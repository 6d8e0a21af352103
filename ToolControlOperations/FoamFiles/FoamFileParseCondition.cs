namespace ToolControlOperations.FoamFiles
{
    public class FoamFileParseCondition
    {
        /// <summary>
        /// Type of this condition.
        /// </summary>
        public FoamFileParseConditionTypes Type { get; }

        /// <summary>
        /// Line Number of this condition in the foam file where it was found.
        /// </summary>
        public int LineNumber { get; }

        /// <summary>
        /// Localized un-translated description added by the programmer. To show detailed info in the log. 
        /// Empty if there is no type detail to show.
        /// </summary>
        public string Details { get; }

        #region GitHubDisplayDiffRemove
        /// <summary>
        /// Text of the Line in the file in which this Condition is found.
        /// </summary>
        public string LineText { get; }//used for recording log and should not be shown to operator.
        #endregion //GitHubDisplayDiffRemove




        /// <summary>
        /// LineText is kept for logging only.
        /// </summary>
        public FoamFileParseCondition(FoamFileParseConditionTypes type, int lineNumber, string details, string lineText = null)
        {
            Type = type;
            LineNumber = lineNumber;
            Details = details;
            LineText = lineText;
        }

        /// <summary>
        /// Formats as type, then line number, then details, for example "MissingToken @ line 12:
        /// Ulc".
        /// </summary>
        public string DisplayString()
        {
            return string.Format("{0} @ line {1}: {2}", Type.ToString(), LineNumber, Details);
        }
    }
}
