/*
 * Carries one drawer's sync data for a device location: pocket and pallet lists, the drawer
 * number, and that drawer's training state.
 */
namespace ToolControlSystem.Wcf
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Text;

    [Serializable]
    [DataContract]
    public class WcfDeviceDrawerSyncInfo
    {
        [DataMember]
        public List<WcfPocketSyncData> PocketInfo { get; set; }

        [DataMember]
        public List<WcfPallet> PalletInfo { get; set; }

        [DataMember]
        public int Drawer { get; set; }

        [DataMember]
        public int DeviceLocationID { get; set; }

        [DataMember]
        public WcfDrawerData DrawerData { get; set; }

        public string LogInfo()
        {
            var logInfo = new StringBuilder();
            logInfo.Append($"{nameof(DeviceLocationID)} = {DeviceLocationID}; ");
            logInfo.Append($"{nameof(Drawer)} = {Drawer}; ");
            // Only the list sizes are logged, not their contents, and a null list prints "null".
            // For example, PocketInfo with three entries gives "PocketInfo count = 3; ".
            // DrawerData uses its own LogInfo, or "null" when it is missing.
            logInfo.Append($"PocketInfo count = {PocketInfo?.Count.ToString() ?? "null"}; ");
            logInfo.Append($"PalletInfo count = {PalletInfo?.Count.ToString() ?? "null"}; ");
            logInfo.Append($"DrawerData = {DrawerData?.LogInfo() ?? "null"}; ");
            return logInfo.ToString();
        }
    }
}
