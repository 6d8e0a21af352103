using System.Text;

namespace ToolControlOperations.FoamFiles
{
    /// <summary>
    /// Header text fields of a foam file. Each setter raises a property change notification.
    /// </summary>
    public class FoamFileInfo : Common.NotifyPropertyChangedBase
    {
        #region GitHubDisplayDiffRemove

        /// <summary>
        /// Text of the line print on the intersection file - Customer column.
        /// </summary>
        string mCUSTOMER = string.Empty;
        /// <summary>
        /// Text of the line print on the intersection file - Customer column.
        /// </summary>
        public string CUSTOMER { get { return mCUSTOMER; } set { mCUSTOMER = value; OnPropertyChanged(nameof(CUSTOMER)); } }

        /// <summary>
        /// Text of the line print on the intersection file - Go Order column.
        /// </summary>
        string mGO_ORDER = string.Empty;
        /// <summary>
        /// Text of the line print on the intersection file - Go Order column.
        /// </summary>
        public string GO_ORDER { get { return mGO_ORDER; } set { mGO_ORDER = value; OnPropertyChanged(nameof(GO_ORDER)); } }

        /// <summary>
        /// Text of the line print on the intersection file - Eqp Order column.
        /// </summary>
        string mEQP_ORDER = string.Empty;
        /// <summary>
        /// Text of the line print on the intersection file - Eqp Order column.
        /// </summary>
        public string EQP_ORDER { get { return mEQP_ORDER; } set { mEQP_ORDER = value; OnPropertyChanged(nameof(EQP_ORDER)); } }

        /// <summary>
        /// Text of the line print on the intersection file - SideBin column.
        /// </summary>
        string mSTORAGE = string.Empty;
        /// <summary>
        /// Text of the line print on the intersection file - SideBin column.
        /// </summary>
        public string STORAGE { get { return mSTORAGE; } set { mSTORAGE = value; OnPropertyChanged(nameof(STORAGE)); } }

        /// <summary>
        /// Text of the line print on the intersection file - Kit Name column.
        /// </summary>
        string mKIT_NAME = string.Empty;
        /// <summary>
        /// Text of the line print on the intersection file - Kit Name column.
        /// </summary>
        public string KIT_NAME { get { return mKIT_NAME; } set { mKIT_NAME = value; OnPropertyChanged(nameof(KIT_NAME)); } }

        /// <summary>
        /// Text of the line print on the intersection file - Version column.
        /// </summary>
        string mVERSION = string.Empty;
        /// <summary>
        /// Text of the line print on the intersection file - Version column.
        /// </summary>
        public string VERSION { get { return mVERSION; } set { mVERSION = value; OnPropertyChanged(nameof(VERSION)); } }
        #endregion //GitHubDisplayDiffRemove
        
        /// <summary>
        /// Makes a new instance with the same six header strings.
        /// </summary>
        public FoamFileInfo Copy()
        {
            return new FoamFileInfo
            {
                CUSTOMER = this.CUSTOMER,
                EQP_ORDER = this.EQP_ORDER,
                GO_ORDER = this.GO_ORDER,
                KIT_NAME = this.KIT_NAME,
                STORAGE = this.STORAGE,
                VERSION = this.VERSION
            };
        }

        #region GitHubDisplayDiffRemove

        /// <summary>
        /// Writes one line per header field, each as the field name followed by its value.
        /// </summary>
        public string LogInfo()
        {
            var sb = new StringBuilder();
            sb.AppendLine("CUSTOMER " + CUSTOMER);
            sb.AppendLine("GO_ORDER " + GO_ORDER);
            sb.AppendLine("EQP_ORDER " + EQP_ORDER);
            sb.AppendLine("STORAGE " + STORAGE);
            sb.AppendLine("KIT_NAME " + KIT_NAME);
            sb.AppendLine("VERSION " + VERSION);
            return sb.ToString();
        }
        #endregion //GitHubDisplayDiffRemove
    }
}
