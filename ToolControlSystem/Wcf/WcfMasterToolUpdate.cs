/*
 * Groups a master tool with its maintenance entries, certification ids and kit template into one
 * WCF update message. LogInfo concatenates the nested records' own traces under labels and skips
 * any member that is null.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace ToolControlSystem.Wcf
{
    /// <summary>
    /// A WCF data contract class.  Do not change the member names without regenerating the web service reference.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfMasterToolUpdate
    {
        [DataMember]
        public WcfMasterTool MasterTool { get; set; }

        [DataMember]
        public WcfMasterMaintenance[] MasterMaintenances { get; set; }

        [DataMember]
        public int[] Certifications { get; set; }

        [DataMember]
        public WcfKitMasterTool[] KitTemplate { get; set; }

        public string LogInfo()
        {
            StringBuilder resultBuilder = new StringBuilder();
            if( MasterTool != null)
                resultBuilder.Append( MasterTool.LogInfo());
            // LogInfo is called on each array element, so a null element would throw
            // NullReferenceException. An empty array still writes its label with nothing after it.
            if( MasterMaintenances != null)
            {
                resultBuilder.Append( "MasterMaintenances: ");
                foreach( WcfMasterMaintenance maint in MasterMaintenances)
                {
                    resultBuilder.Append( maint.LogInfo());
                }
            }
            if( Certifications != null)
            {
                // string.Join writes the ids separated by commas, so ids 3 and 7 give
                // "Certifications: 3,7; ".
                resultBuilder.Append( $"Certifications: {string.Join( ",", Certifications)}; ");
                foreach( int cert in Certifications)
                {
                    resultBuilder.Append( $"Certification ID = {cert}");
                }
            }
            if( KitTemplate != null)
            {
                resultBuilder.Append( "KitTemplate: ");
                foreach (WcfKitMasterTool kitTool in KitTemplate)
                {
                    resultBuilder.Append( kitTool.LogInfo());
                }
            }
            return resultBuilder.ToString();
        }
    }
}
