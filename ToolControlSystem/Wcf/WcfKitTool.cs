/*
 * Describes one parent–child link with a minimum quantity and an optional reload quantity, both
 * kept rounded to two decimal places by their setters. The extension method copies a link through
 * those setters, so the copy holds the same rounded values.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    [Serializable, DataContract]
    public class WcfKitMasterTool : ILoggable
    {
        [DataMember]
        public int ParentId { get; set; }
        [DataMember]
        public int ChildId { get; set; }
        [DataMember]
        public decimal MinQuantity
        {
            get => mMinQuantity;
            set
            {
                // The incoming value is compared before rounding. Math.Round on decimal rounds
                // halves to even, so 1.005 is stored as 1.00 and 1.015 as 1.02.
                if (mMinQuantity != value)
                {
                    mMinQuantity = Math.Round(value, 2);
                }
            }
        }

        [DataMember]
        public decimal? ReloadQuantity
        {
            get => mReloadQuantity;
            set
            {
                if (mReloadQuantity != value)
                {
                    // Null stays null. A value is rounded the same way as MinQuantity.
                    mReloadQuantity = value.HasValue ? Math.Round(value.Value, 2) : (decimal?)null;
                }
            }

        }

        private decimal mMinQuantity;
        private decimal? mReloadQuantity;

        public string LogInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"{nameof(ParentId)} = {ParentId}; ");
            sb.Append($"{nameof(ChildId)} = {ChildId}; ");
            sb.Append($"{nameof(MinQuantity)} = {MinQuantity}; ");
            if (ReloadQuantity.HasValue)
            {
                sb.Append($"{nameof(ReloadQuantity)} = {ReloadQuantity.Value}; ");
            }
            return sb.ToString();
        }
    }

    public static class WcfKitMasterToolExtensions
    {
        /// <summary>
        /// The source values were rounded on the way in, so passing them through the setters again
        /// leaves them unchanged.
        /// </summary>
        public static WcfKitMasterTool ShallowCopy(this WcfKitMasterTool kitTool) => new WcfKitMasterTool
        {
            ParentId = kitTool.ParentId,
            ChildId = kitTool.ChildId,
            MinQuantity = kitTool.MinQuantity,
            ReloadQuantity = kitTool.ReloadQuantity
        };
    }
}
