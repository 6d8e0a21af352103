/*
 * Groups the location sync records of sub-locations under one location id; it only carries data
 * and has no log method.
 */
namespace ToolControlSystem.Wcf
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class WcfDeviceSubLocationSyncInfo
    {
        [DataMember]
        public int LocationId { get; set; }

        [DataMember]
        public List<WcfDeviceLocationSyncInfo> SubLocations { get; set; }
    }
}
