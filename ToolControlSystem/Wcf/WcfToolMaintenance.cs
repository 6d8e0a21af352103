using System;
using System.Runtime.Serialization;
using System.Text;
using Common;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf {
    /// <summary>
    /// A <see cref="Common.ToolMaintenance"/> that has been adapted for use with a web service
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfToolMaintenance : NotifyPropertyChangedBase, ILoggable {
        /// <summary>
        /// Nullable fields mean "not tracked" when they are null.
        /// </summary>
        private DateTime? mDateLastMaintenance;
        private uint? mCycles;
        private uint? mUses;
        private uint? mIssues;
        private DateTime? mDueDate;

        /// <summary>
        /// The id of the tool which this <see cref="ToolMaintenance"/> belongs to
        /// </summary>
        [DataMember, ExcludeFromUpdateTest]
        public int ToolId { get; set; }
        /// <summary>
        /// The id of the <see cref="WcfMasterMaintenance"/> for which this <see cref="WcfToolMaintenance"/> is associated
        /// </summary>
        [DataMember, ExcludeFromUpdateTest]
        public int MasterMaintenanceId { get; set; }
        /// <summary>
        /// The number of days since the last instance of maintenance was performed
        /// </summary>
        [ExcludeFromUpdateTest]
        public int? DaysSinceLastMaintenance {
            get {
                // This uses local time, so DateLastMaintenance is expected to be local as well.
                // The result is null when no date is set, and negative for a future date.
                return (DateTime.Now - DateLastMaintenance)?.Days;
            }
        }
        /// <summary>
        /// The date, if required, of the last service/maintenance on the tool 
        /// </summary>
        [DataMember]
        public DateTime? DateLastMaintenance {
            get { return mDateLastMaintenance; }
            set {
                if(value != mDateLastMaintenance) {
                    mDateLastMaintenance = value;
                    OnPropertyChanged(nameof(DateLastMaintenance));
                    // DaysSinceLastMaintenance is derived from this date, so its listeners are
                    // notified too.
                    OnPropertyChanged(nameof(DaysSinceLastMaintenance));
                }
            }
        }
        /// <summary>
        /// The number of cycles that the tool has undergone
        /// </summary>
        [DataMember]
        public uint? Cycles {
            get { return mCycles; }
            set {
                if (mCycles != value) {
                    mCycles = value;
                    OnPropertyChanged(nameof(Cycles));
                }
            }
        }
        /// <summary>
        /// The number of uses that that the tool has undergone
        /// </summary>
        [DataMember]
        public uint? Uses {
            get { return mUses; }
            set {
                if (mUses != value) {
                    mUses = value;
                    OnPropertyChanged(nameof(Uses));
                }
            }
        }
        /// <summary>
        /// The number of issues that that the tool has undergone
        /// </summary>
        [DataMember]
        public uint? Issues {
            get { return mIssues; }
            set {
                if (mIssues != value) {
                    mIssues = value;
                    OnPropertyChanged(nameof(Issues));
                }
            }
        }
        /// <summary>
        /// The date that the tool is due for maintenance
        /// </summary>
        [DataMember]
        public DateTime? DueDate {
            get { return mDueDate; }
            set {
                if(mDueDate != value) {
                    mDueDate = value;
                    OnPropertyChanged(nameof(DueDate));
                }
            }
        }

        /// <summary>
        /// Determines if the provided object's ToolId and MasterMaintenanceId match this object's
        /// </summary>
        /// <param name="other">The object with which to compare the ids</param>
        /// <returns>True if the ToolId's and MasterMaintenanceId's are both set and equal to each other, and false otherwise. </returns>
        public bool IdMatch(WcfToolMaintenance other) {
            // A null argument never matches.
            if (other == null) return false;
            // The pair of ToolId and MasterMaintenanceId is the key for a maintenance entry. Both
            // ids are plain ints, so two unset ids of 0 also count as a match.
            return ToolId == other.ToolId && MasterMaintenanceId == other.MasterMaintenanceId;
        }

        public string LogInfo() {
            // Only the two ids are always logged; all other values appear only when they are set.
            StringBuilder LogMsg = new StringBuilder();

            // build the log
            LogMsg.Append($"{nameof(ToolId)} = {ToolId}; ");
            LogMsg.Append($"{nameof(MasterMaintenanceId)} = {MasterMaintenanceId}; ");
            if (DateLastMaintenance.HasValue) {
                // The "d" format writes only the date, so the time of day is dropped.
                LogMsg.Append("DateLastMaintenance = " + DateLastMaintenance.Value.ToString("d") + "; ");
            }
            if (Cycles.HasValue) {
                LogMsg.Append($"{nameof(Cycles)} = {Cycles.Value}; ");
            }
            if (Uses.HasValue) {
                LogMsg.Append($"{nameof(Uses)} = {Uses.Value}; ");
            }
            if (Issues.HasValue) {
                LogMsg.Append($"{nameof(Issues)} = {Issues.Value}; ");
            }
            if (DueDate.HasValue) {
                LogMsg.Append("DueDate = " + DueDate.Value.ToString("d") + "; ");
            }

            return LogMsg.ToString();
        }
    }
}
