/*
 * Carries one tool's update as a data contract: either a full Tool or only its ToolID, plus
 * optional arrays of maintenance, status and issue records, kit tool ids, and optional quantity
 * and pocket changes. Every member may be null, and LogInfo builds log text from only the parts
 * that are present. Each nested record is written by its own LogInfo.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace ToolControlSystem.Wcf
{
    [Serializable]
    [DataContract]
    public class WcfToolUpdate
    {
        [DataMember]
        public int ToolID { get; set; }

        [DataMember]
        public WcfTool Tool { get; set; }

        [DataMember]
        public WcfToolMaintenance[] ToolMaintenances { get; set; }

        [DataMember]
        public WcfToolStatus[] ToolStatuses { get; set; }

        [DataMember]
        public WcfIssuedTool[] IssuedTools { get; set; }

        [DataMember]
        public int[] KitTools { get; set; }

        // needed for updating location and quantity for non-serialized tools
        [DataMember]
        public decimal? QuantityUpdate { get; set; }

        // needed for updating location and quantity for non-serialized tools
        [DataMember]
        public int? PocketIdUpdate { get; set; }


        /// <summary>
        /// Example: with Tool null, ToolID 7 and two maintenances, the text is "ToolID:
        /// 7ToolMaintenances count 2; " followed by each maintenance on its own line. The ToolID
        /// branch adds no separator or line break, while the Tool branch ends its line.
        /// </summary>
        public string LogInfo()
        {
            StringBuilder sb = new StringBuilder();

            if (Tool != null)
            {
                sb.AppendLine(Tool.LogInfo());
            }
            else
            {
                sb.Append(String.Format("{0}: {1}", nameof(ToolID), ToolID));
            }

            if (ToolMaintenances != null)
            {
                // The count header shares a line with the first item, since only the item lines
                // end with AppendLine.
                sb.Append(String.Format("{0} count {1}; ", nameof(ToolMaintenances), ToolMaintenances.Count()));
                foreach (var item in ToolMaintenances)
                {
                    sb.AppendLine(item.LogInfo());
                }
            }

            if (ToolStatuses != null)
            {
                sb.Append(String.Format("{0} count {1}; ", nameof(ToolStatuses), ToolStatuses.Count()));
                foreach (var item in ToolStatuses)
                {
                    sb.AppendLine(item.LogInfo());
                }
            }

            if (IssuedTools != null)
            {
                sb.Append(String.Format("{0} count {1}; ", nameof(IssuedTools), IssuedTools.Count()));
                foreach (var item in IssuedTools)
                {
                    sb.AppendLine(item.LogInfo());
                }
            }

            if (KitTools != null)
            {
                // Kit tools are plain ids, so they are joined inline rather than logged per item;
                // for {4,5,6} this writes "KitTools count 3 = 4,5,6; " and ends the line.
                sb.AppendLine(String.Format("{0} count {1} = {2}; ", nameof(KitTools), KitTools.Count(), String.Join(",", KitTools)));
            }

            // Quantity and pocket changes share one line. The flag adds a single line break after
            // them only when at least one was written, so nothing trails when both are null.
            var foundUpdate = false;
            if (QuantityUpdate != null)
            {
                sb.Append(String.Format("{0}: {1}; ", nameof(QuantityUpdate), QuantityUpdate));
                foundUpdate = true;
            }
            if (PocketIdUpdate != null)
            {
                sb.Append(String.Format("{0}: {1}; ", nameof(PocketIdUpdate), PocketIdUpdate));
                foundUpdate = true;
            }

            if (foundUpdate) { sb.Append(Environment.NewLine); }

            return sb.ToString();
        }

    }
}
