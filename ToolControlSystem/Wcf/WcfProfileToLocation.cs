using System;
using System.Runtime.Serialization;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    /// <summary>
    /// A WCF data contract class.  Do not change the member names without regenerating the web service reference.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfProfileToLocation : ILoggable
    {
        [DataMember]
        public int OwnerID { get; set; }

        [DataMember]
        public int ProfileID { get; set; }

        [DataMember]
        public int LocationID { get; set; }

        public string LogInfo()
        {
            // All three ids are ints and are always present, so the line has a fixed shape.
            return $"{nameof( OwnerID)}: {OwnerID}, {nameof( ProfileID)}: {ProfileID}, {nameof( LocationID)}: {LocationID}; ";
        }
    }
}
