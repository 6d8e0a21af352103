/*
 * Describes a maintenance rule tied to a master tool through eight optional thresholds, split into
 * overdue and warning limits for days, maintenance cycles, uses and issues. Each threshold setter
 * compares the old and new values and invokes ChangedCallback only when they differ, so an owner
 * can react to edits without a change-notification base class. ConvertToNewToolMaintenance turns
 * the rule into a fresh tool maintenance record that points back at it. LogInfo writes only the
 * thresholds that have values.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    [Serializable]
    [DataContract]
    public class WcfMasterMaintenance : ILoggable
    {
        [ExcludeFromUpdateTest, DataMember]
        public int Id { get; set; }
        [DataMember]
        public int MasterToolId { get; set; }
        [DataMember]
        public int MaintenanceTypeId { get; set; }

        /// <summary>
        /// Backing field for OverdueDays. Comparing int? values treats null and a number as
        /// unequal, so going from 5 to null or from null to 5 fires ChangedCallback, while setting
        /// 5 again does not. The other seven thresholds follow the same pattern.
        /// </summary>
        int? mOverdueDays;
        [DataMember]
        public int? OverdueDays
        {
            get { return mOverdueDays; }
            set
            {
                if (mOverdueDays != value)
                {
                    mOverdueDays = value;
                    // The null-conditional call makes the callback optional; with none assigned,
                    // the new value is still stored.
                    ChangedCallback?.Invoke();
                }
            }
        }
        int? mOverdueMaintCycles;
        [DataMember]
        public int? OverdueMaintCycles
        {
            get { return mOverdueMaintCycles; }
            set
            {
                if (mOverdueMaintCycles != value)
                {
                    mOverdueMaintCycles = value;
                    ChangedCallback?.Invoke();
                }
            }
        }
        int? mOverdueUses;
        [DataMember]
        public int? OverdueUses
        {
            get { return mOverdueUses; }
            set
            {
                if (mOverdueUses != value)
                {
                    mOverdueUses = value;
                    ChangedCallback?.Invoke();
                }
            }
        }
        int? mOverdueIssues;
        [DataMember]
        public int? OverdueIssues
        {
            get { return mOverdueIssues; }
            set
            {
                if (mOverdueIssues != value)
                {
                    mOverdueIssues = value;
                    ChangedCallback?.Invoke();
                }
            }
        }
        int? mWarningDays;
        [DataMember]
        public int? WarningDays
        {
            get { return mWarningDays; }
            set
            {
                if (mWarningDays != value)
                {
                    mWarningDays = value;
                    ChangedCallback?.Invoke();
                }
            }
        }
        int? mWarningMaintCycles;
        [DataMember]
        public int? WarningMaintCycles
        {
            get { return mWarningMaintCycles; }
            set
            {
                if (mWarningMaintCycles != value)
                {
                    mWarningMaintCycles = value;
                    ChangedCallback?.Invoke();
                }
            }
        }
        int? mWarningUses;
        [DataMember]
        public int? WarningUses
        {
            get { return mWarningUses; }
            set
            {
                if (mWarningUses != value)
                {
                    mWarningUses = value;
                    ChangedCallback?.Invoke();
                }
            }
        }

        /// <summary>
        /// Only ToolId and MasterMaintenanceId are set on the new record; when no tool is supplied,
        /// the default toolId of -1 is stored as given.
        /// </summary>
        public WcfToolMaintenance ConvertToNewToolMaintenance(int toolId = -1)
        {
            return new WcfToolMaintenance
            {
                ToolId = toolId,
                MasterMaintenanceId = Id
            };
        }

        int? mWarningIssues;
        [DataMember]
        public int? WarningIssues
        {
            get { return mWarningIssues; }
            set
            {
                if (mWarningIssues != value)
                {
                    mWarningIssues = value;
                    ChangedCallback?.Invoke();
                }
            }
        }
        /// <summary>
        /// Has no DataMember attribute, so it is not serialized and is null after deserialization
        /// unless set locally.
        /// </summary>
        [ExcludeFromMatchTest, ExcludeFromUpdateTest]
        public WcfCustomText CustomText { get; set; }
        /// <summary>
        /// Also has no DataMember, so a deserialized instance arrives without a callback, and
        /// setters only store the value until an owner attaches one.
        /// </summary>
        [ExcludeFromMatchTest, ExcludeFromUpdateTest]
        public Action ChangedCallback { get; set; }

        /// <summary>
        /// With every threshold null, the result holds only the Id and MaintenanceTypeId entries,
        /// for example "Id = 4; MaintenanceTypeId = 2; ". Each threshold with a value adds one more
        /// "Name = value; " entry in declaration order.
        /// </summary>
        public string LogInfo()
        {
            StringBuilder log = new StringBuilder();
            log.Append(string.Format("{0} = {1}; ", nameof(Id), Id));
            log.Append(string.Format("{0} = {1}; ", nameof(MaintenanceTypeId), MaintenanceTypeId));
            if (OverdueDays.HasValue)
            {
                log.Append(string.Format("{0} = {1}; ", nameof(OverdueDays), OverdueDays.Value));
            }
            if (OverdueMaintCycles.HasValue)
            {
                log.Append(string.Format("{0} = {1}; ", nameof(OverdueMaintCycles), OverdueMaintCycles.Value));
            }
            if (OverdueUses.HasValue)
            {
                log.Append(string.Format("{0} = {1}; ", nameof(OverdueUses), OverdueUses.Value));
            }
            if (OverdueIssues.HasValue)
            {
                log.Append(string.Format("{0} = {1}; ", nameof(OverdueIssues), OverdueIssues.Value));
            }
            if (WarningDays.HasValue)
            {
                log.Append(string.Format("{0} = {1}; ", nameof(WarningDays), WarningDays.Value));
            }
            if (WarningMaintCycles.HasValue)
            {
                log.Append(string.Format("{0} = {1}; ", nameof(WarningMaintCycles), WarningMaintCycles.Value));
            }
            if (WarningUses.HasValue)
            {
                log.Append(string.Format("{0} = {1}; ", nameof(WarningUses), WarningUses.Value));
            }
            if (WarningIssues.HasValue)
            {
                log.Append(string.Format("{0} = {1}; ", nameof(WarningIssues), WarningIssues.Value));
            }
            return log.ToString();
        }
    }
}
