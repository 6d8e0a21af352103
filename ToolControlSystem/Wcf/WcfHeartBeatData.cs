/*
 * Carries three heartbeat values as a data contract: a software version string, a service time and
 * a time-synchronization flag. It has no behavior of its own.
 */
using System;
using System.Runtime.Serialization;

namespace ToolControlSystem.Wcf
{
    /// <summary>
    /// Contains heartbeat information that client needs.
    /// </summary>
    [DataContract]
    public class WcfHeartBeatData
    {
        [DataMember]
        public string SoftwareVersion { get; set; }

        [DataMember]
        public DateTime ServiceTime { get; set; }

        [DataMember]
        public bool SynchronizeTime { get; set; }
    }
}
