/*
 * Holds a location as a serializable data contract that notifies bound views when CustomerId,
 * Name, Notes or Tag actually change; the other members are plain properties and raise no change
 * event. LogInfo flattens the fields into a semicolon-separated line. IsProtectedLocation compares
 * the Id with the root constant. GetForensicsHotLink wraps the display name and Id into a menu
 * item for the history forensics tab.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using Common;
using ToolControlSystem.DisplayClasses;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    [Serializable]
    [DataContract]
    public class WcfLocation : NotifyPropertyChangedBase, ILoggable, IActiveScreenObject, IScreenObject, IHotLinkForensicsProvider
    {
        public WcfLocation()
        {
        }

        /// <summary>
        /// Sets the type and starts the location active; the parameterless constructor leaves
        /// LocationType at its enum default.
        /// </summary>
        public WcfLocation(LocationTypes type)
        {
            Deactivated = false;
            LocationType = type;
        }

        [ExcludeFromUpdateTest, DataMember]
        public int Id { get; set; }
        [DataMember]
        public bool Deactivated { get; set; }
        /// <summary>
        /// Backing field for CustomerId; the setter compares by string value and raises
        /// PropertyChanged only on a real change, so assigning the same text twice notifies once.
        /// </summary>
        string mCustomerId;
        [DataMember]
        public string CustomerId
        {
            get { return mCustomerId; }
            set
            {
                if (mCustomerId != value)
                {
                    mCustomerId = value;
                    OnPropertyChanged(nameof(CustomerId));
                }
            }
        }
        string mName;
        [DataMember]
        public string Name
        {
            get { return mName; }
            set
            {
                if (mName != value)
                {
                    mName = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }
        [DataMember]
        public int? TemplateId { get; set; }
        [DataMember]
        public LocationTypes LocationType { get; set; }
        string mNotes;
        [DataMember]
        public string Notes
        {
            get { return mNotes; }
            set
            {
                if (mNotes != value)
                {
                    mNotes = value;
                    OnPropertyChanged(nameof(Notes));
                }
            }
        }
        string mTag;
        [DataMember]
        public string Tag
        {
            get { return mTag; }
            set
            {
                if (mTag != value)
                {
                    mTag = value;
                    OnPropertyChanged(nameof(Tag));
                }
            }
        }
        [DataMember, ExcludeFromUpdateTest]
        public int? ContactId { get; set; }

        /// <summary>
        /// Reads the Name backing field, so it always matches Name.
        /// </summary>
        [ExcludeFromUpdateTest]
        public string DisplayName { get { return mName; } }

        /// <summary>
        /// Null strings are concatenated as empty text, so a null Name logs as "Name = ; ", while
        /// TemplateId and ContactId are omitted entirely when they have no value.
        /// </summary>
        public string LogInfo()
        {
            StringBuilder log = new StringBuilder();
            log.Append(string.Format("{0} = {1}; ", nameof(Id), Id));
            log.Append(string.Format("{0} = {1}; ", nameof(Deactivated), Deactivated));
            log.Append("CustomerId = " + CustomerId + "; ");
            log.Append("Name = " + Name + "; ");
            if (TemplateId.HasValue)
            {
                log.Append(string.Format("{0} = {1}; ", nameof(TemplateId), TemplateId.Value));
            }
            log.Append("LocationType = " + LocationType.ToString() + "; ");
            log.Append("Notes = " + Notes + "; ");
            log.Append("Tag = " + Tag + "; ");
            if (ContactId.HasValue)
            {
                log.Append(string.Format("{0} = {1}; ", nameof(ContactId), ContactId.Value));
            }

            return log.ToString();
        }

        /// <summary>
        /// Only the root of the location tree counts as protected; no other field is checked.
        /// </summary>
        public bool IsProtectedLocation()
        {
            return Id == ToolControlConsts.ROOT_LOCATION_ID;
        }

        /// <summary>
        /// Builds the hot link from DisplayName and Id with the Locations event-log type and the
        /// history forensics target; the remaining two constructor arguments are fixed values.
        /// </summary>
        public HotLinkMenuItemVM GetForensicsHotLink(int currentEmployeeId, string dbConnectionString)
        {
            return new HotLinkMenuItemVM(DisplayName, HotLinkTargetTypes.HistoryTabForensics, Id, true, EventLogDataTypes.Locations, -1);
        }
    }
}
