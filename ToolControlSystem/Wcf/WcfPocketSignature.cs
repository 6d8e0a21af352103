/*
 * Carries a pocket's signature string with its training type and update time over WCF, and LogInfo
 * renders it on one line.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    /// <summary>
    /// A WCF data contract class.  Do not change the member names without regenerating the web service reference.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfPocketSignature : ILoggable
    {
        [ExcludeFromUpdateTest]
        [DataMember]
        public int PocketID {  get; set; }
        [DataMember]
        public DateTime TimeUpdated { get; set; }
        [DataMember]
        public PocketTrainingTypes TrainingType { get; set; }
        [DataMember]
        public string Signature { get; set; }

        public string LogInfo()
        {
            StringBuilder resultBuilder = new StringBuilder();
            resultBuilder.Append( $"{nameof( PocketID)} = {PocketID}; ");
            // ToLocalTime converts a Utc or Unspecified time from UTC to the machine's time zone
            // and leaves a Local one unchanged. The format keeps minutes but drops seconds.
            resultBuilder.Append( "TimeUpdated = " + TimeUpdated.ToLocalTime().ToString("yyyy/MM/dd HH:mm") + " (local); ");
            resultBuilder.Append( $"{nameof( TrainingType)} = {TrainingType}; ");
            resultBuilder.Append( "Signature = " + Signature + "; ");
            return resultBuilder.ToString();
        }
    }
}
