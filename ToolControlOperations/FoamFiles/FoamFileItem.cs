/*
 * Holds one entry parsed from a foam file and decides whether it is usable. IsValidInfo checks the
 * entry's fields and stores the first problem it finds in Condition. The Assign methods let a
 * parser record a problem directly. Once Condition is set, IsValidInfo returns false without
 * checking again. IsToolType and IsSentToCameras sort each FoamObjectTypes value, and LogInfo and
 * IsMatch support logging and comparison.
 */
using System.Text;
using ToolControlSystem.Wcf;
using LocalizedText = ToolControlSystem.LocalizedText;

namespace ToolControlOperations.FoamFiles
{
    public class FoamFileItem
    {
        #region GitHubDisplayDiffRemove
        /// <summary>
        /// IsValidInfo rejects -1 for tool types, and LogInfo leaves the value out while it is -1.
        /// </summary>
        public int SNumber = -1;//set to -1 for nonslowing sils like parts composers, this is the number at the location in the file where the type is set
        /// <summary>
        /// Every condition built in this class carries this number, so it stays -1 unless the
        /// parser sets it.
        /// </summary>
        public int LineNumber = -1;
        public WcfPocketSignature ImportedSignature = null;
        public WcfTool ImportedToolData = null;
        public int? ImportedTolerance = null;
        #endregion GitHubDisplayDiffRemove

        public string PartNumber;
        public string Description;
        public FoamObjectTypes Type;
        public int? ParentSNumber;
        public SilData Silhouette;

        /// <summary>
        /// Null means no problem has been recorded. Each Assign method and each failed check in
        /// IsValidInfo replaces any earlier value.
        /// </summary>
        public FoamFileParseCondition Condition { get; private set; }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure. An already recorded condition
        /// wins, then PartNumber and SNumber are checked for tool types only, then every item needs
        /// an upper-left corner and a non-negative size. A width or height of zero passes.
        /// </summary>
        public bool IsValidInfo()
        {
            if (Condition != null)
                return false;

            if (IsToolType())
            {
                if (string.IsNullOrWhiteSpace(PartNumber))
                {
                    Condition = new FoamFileParseCondition(FoamFileParseConditionTypes.MissingToken, LineNumber, "PartNumber");

                    return false;
                }

                if (SNumber == -1)
                {
                    Condition = new FoamFileParseCondition(FoamFileParseConditionTypes.MissingToken, LineNumber, "SNumber");

                    return false;

                }
            }

            // A null Silhouette also fails here through the null-conditional, and it is reported
            // as a missing Ulc.
            if (Silhouette?.Ulc == null)
            {
                Condition = new FoamFileParseCondition(FoamFileParseConditionTypes.MissingToken, LineNumber, "Ulc");
                return false;
            }
            else if (Silhouette.Width < 0 || Silhouette.Height < 0)
            {
                Condition = new FoamFileParseCondition(FoamFileParseConditionTypes.InvalidWindow, LineNumber, string.Empty);
                return false;
            }
            else
                return true;
        }

        public void AssignCondition(FoamFileParseConditionTypes type, int lineNumber, string description, string lineText = null)
        {
            Condition = new FoamFileParseCondition(type, lineNumber, description, lineText);
        }

        public void AssignTokenParsingCondition(string tokenName, int lineNumber, string lineText = null)
        {
            // The stored detail is the token name followed by the localized cannot-be-blank text.
            Condition = new FoamFileParseCondition(FoamFileParseConditionTypes.MissingToken, lineNumber, tokenName + " " + LocalizedText.GUIStrings.CannotBeBlank, lineText);
        }

        public void AssignDuplicateTokenParsingCondition(string tokenName, int lineNumber, string lineText = null)
        {
            Condition = new FoamFileParseCondition(FoamFileParseConditionTypes.DuplicateToken, lineNumber, tokenName + " *Duplicated", lineText);
        }

        /// <summary>
        /// Any enum value not listed throws, so IsValidInfo and other callers throw for such types
        /// instead of returning false.
        /// </summary>
        public bool IsToolType()
        {
            switch (Type)
            {
                case FoamObjectTypes.StockWindows:
                case FoamObjectTypes.StockLocations:
                    return true;
                case FoamObjectTypes.StockCircles:
                case FoamObjectTypes.SetupSpacers:
                case FoamObjectTypes.OutlinesOnly:
                case FoamObjectTypes.KerfGuide:
                    return false;
                default:
                    throw new System.NotImplementedException("Type " + Type.ToString() + " not implemented");
            }
        }

        /// <summary>
        /// Unlike IsToolType, StockCircles and SetupSpacers return true here, so they reach the
        /// cameras without needing a part number or SNumber.
        /// </summary>
        public bool IsSentToCameras()
        {
            switch (Type)
            {
                case FoamObjectTypes.StockWindows:
                case FoamObjectTypes.StockLocations:
                case FoamObjectTypes.StockCircles:
                case FoamObjectTypes.SetupSpacers:
                    return true;
                case FoamObjectTypes.OutlinesOnly:
                case FoamObjectTypes.KerfGuide:
                    return false;
                default:
                    throw new System.NotImplementedException("Type " + Type.ToString() + " not implemented");
            }
        }
        #region GitHubDisplayDiffRemove
        /// <summary>
        /// LineNumber, the imported fields and Condition are ignored. This item's Silhouette must
        /// be non-null because its IsMatch is called directly.
        /// </summary>
        public bool IsMatch(FoamFileItem item)
        {
            return (SNumber == item.SNumber) 
                && (Type == item.Type) 
                && (PartNumber == item.PartNumber) 
                && (Description == item.Description) 
                && (ParentSNumber == item.ParentSNumber)
                && (Silhouette.IsMatch(item.Silhouette));
        }

        /// <summary>
        /// Builds one semicolon-separated line. SNumber, ParentSNumber, PartNumber and Description
        /// are left out when they are unset.
        /// </summary>
        public string LogInfo()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append($"{nameof(LineNumber)}: {LineNumber}; ");
            sb.Append($"{nameof(Type)}: {Type}; ");

            if (SNumber != -1)
                sb.Append($"{nameof(SNumber)}: {SNumber}; ");

            if (ParentSNumber.HasValue)
                sb.Append($"{nameof(ParentSNumber)}: {ParentSNumber.Value}; ");

            if (PartNumber != null)
                sb.Append("PartNumber: " + PartNumber + "; ");

            if (Description != null)
                sb.Append("Description: " + Description + "; ");

            return sb.ToString();
        }
        #endregion
    }
}
