using System;
using System.Text;
using System.Runtime.Serialization;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    /// <summary>
    /// A WCF data contract class.  Do not change the member names without regenerating the web service reference.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfPallet : ILoggable
    {
        [DataMember]
        public int LocationID { get; set; }
        [DataMember]
        public int PalletPocketID { get; set; }
        [DataMember]
        public int ToolPocketID { get; set; }

        /// <summary>
        /// All three ids are value types and are always logged, including zero.
        /// </summary>
        public string LogInfo()
        {
            StringBuilder resultBuilder = new StringBuilder();
            resultBuilder.Append( $"{nameof( LocationID)} = {LocationID}; ");
            resultBuilder.Append( $"{nameof( PalletPocketID)} = {PalletPocketID}; ");
            resultBuilder.Append( $"{nameof( ToolPocketID)} = {ToolPocketID}; ");
            return resultBuilder.ToString();
        }
    }
}
