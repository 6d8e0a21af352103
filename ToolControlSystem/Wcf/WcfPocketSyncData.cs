using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    /// <summary>
    /// A WCF data contract class.  Do not change the member names without regenerating the web service reference.
    /// </summary>
    [DataContract]
    public class WcfPocketSyncData
    {
        [DataMember]
        public WcfPocket Pocket { get; set; }

        [DataMember]
        public WcfRoi Roi { get; set; }

        [DataMember]
        public int LocalPocketID { get; set; }

        [DataMember]
        public int LocalRoiID { get; set; }

        public string LogInfo()
        {
            StringBuilder resultBuilder = new StringBuilder();
            // Null-conditional calls let a missing pocket or ROI log as empty while keeping its
            // local id; AppendLine puts each entry on its own line.
            resultBuilder.AppendLine( $"{nameof( Pocket)} (LocalID {LocalPocketID}) = {Pocket?.LogInfo()}; ");
            resultBuilder.AppendLine( $"{nameof( Roi)} (LocalID {LocalRoiID}) = {Roi?.LogInfo()}; ");
            return resultBuilder.ToString();
        }
    }
}
