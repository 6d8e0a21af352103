/*
 * Defines an audit type record sent over WCF data contracts, and a wrapper that carries it
 * together with a delete flag and three integer id lists. WcfAuditType raises property-change
 * notifications through its base class when its editable members are assigned. Both classes build
 * a semicolon-separated log string, and the wrapper puts the nested audit type's text first.
 */
namespace ToolControlSystem.Wcf
{
    using System;
    using System.Runtime.Serialization;
    using System.Text;
    using Common;
    using Interfaces;

    [Serializable]
    [DataContract]
    public class WcfAuditType : NotifyPropertyChangedBase, ILoggable, IScreenObject
    {
        private string mName;
        private WcfCustomText mCustomText;
        private Enums.AuditConfirmationTypes mConfirmationType;
        private bool mDualUser;
        private Enums.AuditToolTypes mToolType;

        /// <summary>
        /// Id is assigned without any change notification, unlike the other data members.
        /// </summary>
        [ExcludeFromUpdateTest]
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name
        {
            get { return this.mName; }
            set
            {
                // The setter compares before assigning, so assigning an equal value raises no
                // notification. String != compares by content, so a different instance holding the
                // same text also stays silent.
                if (this.mName != value)
                {
                    this.mName = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        [DataMember]
        public WcfCustomText CustomText
        {
            get { return this.mCustomText; }
            set
            {
                // There is no equality check here, so every assignment raises PropertyChanged,
                // even when it is the same reference or null. ConfirmationType and ToolType behave
                // the same way.
                this.mCustomText = value;
                OnPropertyChanged(nameof(CustomText));
            }
        }

        [DataMember]
        public Enums.AuditConfirmationTypes ConfirmationType
        {
            get { return this.mConfirmationType; }
            set
            {
                this.mConfirmationType = value;
                OnPropertyChanged(nameof(ConfirmationType));
            }
        }

        [DataMember]
        public bool DualUser
        {
            get { return this.mDualUser; }
            set
            {
                if (this.mDualUser != value)
                {
                    this.mDualUser = value;
                    OnPropertyChanged(nameof(DualUser));
                }
            }
        }

        [DataMember]
        public Enums.AuditToolTypes ToolType
        {
            get { return this.mToolType; }
            set
            {
                this.mToolType = value;
                OnPropertyChanged(nameof(ToolType));
            }
        }

        public string DisplayName
        {
            // Returns the current Name, so it is null whenever Name is null.
            get { return this.Name; }
        }

        public string LogInfo()
        {
            var logInfo = new StringBuilder();
            logInfo.Append($"{nameof(Id)} = {Id}; ");
            logInfo.Append($"{nameof(Name)} = {Name}; ");
            // When CustomText is null its entry is left out of the log entirely rather than
            // written empty. The enums below print by their member names.
            if (CustomText != null)
            {
                logInfo.Append($"{nameof(CustomText)} = {CustomText.LogInfo()}; ");
            }
            logInfo.Append($"{nameof(ConfirmationType)} = {ConfirmationType}; ");
            logInfo.Append($"{nameof(ToolType)} = {ToolType}; ");
            logInfo.Append($"{nameof(DualUser)} = {DualUser}; ");

            return logInfo.ToString();
        }
    }

    [DataContract]
    [Serializable]
    public class WcfAuditTypeUpdate
    {
        [DataMember]
        public WcfAuditType AuditType { get; set; }

        [DataMember]
        public bool Delete { get; set; }

        /// <summary>
        /// LogInfo skips any of these arrays that is null and joins the others with commas. For
        /// example, Locations {3, 7} gives "Locations: 3,7; " and an empty array gives "Locations:
        /// ; ".
        /// </summary>
        [DataMember]
        public int[] Locations { get; set; }

        [DataMember]
        public int[] StatusTypes { get; set; }

        [DataMember]
        public int[] MaintenanceTypes { get; set; }

        public string LogInfo()
        {
            var logInfo = new StringBuilder();
            // The audit type's own text comes first with no separator, and Delete is always
            // written after it.
            if(AuditType != null)
                logInfo.Append(AuditType.LogInfo());
            logInfo.Append($"{nameof(Delete)} = {Delete}; ");
            if (Locations != null)
                logInfo.Append($"Locations: {string.Join(",", Locations)}; ");
            if (StatusTypes != null)
                logInfo.Append($"StatusTypes: {string.Join(",", StatusTypes)}; ");
            if (MaintenanceTypes != null)
                logInfo.Append($"MaintenanceTypes: {string.Join(",", MaintenanceTypes)}; ");
            return logInfo.ToString();
        }
    }
}
