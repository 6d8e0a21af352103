/*
 * Carries a group (id, active flag, name and home location) across WCF while also acting as a
 * bindable object whose Name and HomeLocationId setters raise PropertyChanged. LogInfo gives a
 * fixed four-field trace, and GetForensicsHotLink builds a history hot link for the group.
 */
using System;
using System.Runtime.Serialization;
using ToolControlSystem.DisplayClasses;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;
using Common;
using System.Text;

namespace ToolControlSystem.Wcf
{
    // do not change the class name without regenerating the service reference
    /// <summary>
    /// This class cannot inherit from CSSObject because it is not understood by WCF
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfGroup : NotifyPropertyChangedBase, ILoggable, IActiveScreenObject, IHotLinkForensicsProvider
    {
        /// <summary>
        /// Id and Deactivated raise no change notice when assigned.
        /// </summary>
        [ExcludeFromUpdateTest]
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public bool Deactivated { get; set; }
        private string mName;
        [DataMember]
        public string Name
        {
            get => mName;
            // Raises PropertyChanged for Name on every assignment, even when the value is
            // unchanged. It raises nothing for DisplayName, which reads Name.
            set
            {
                mName = value;
                OnPropertyChanged( nameof( Name));
            }
        }
        private int mHomeLocationId;
        [DataMember]
        public int HomeLocationId
        {
            get => mHomeLocationId;
            set
            {
                mHomeLocationId = value;
                OnPropertyChanged( nameof( HomeLocationId));
            }
        }

        /// <summary>
        /// Read-only and not a DataMember, so it is not serialized; it always mirrors Name,
        /// including null.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return Name;
            }
        }


        public string LogInfo()
        {
            StringBuilder resultBuilder = new StringBuilder();
            resultBuilder.Append( $"{nameof( Id)} = {Id}; ");
            resultBuilder.Append( $"{nameof( Deactivated)} = {Deactivated}; ");
            resultBuilder.Append( "Name = " + Name + "; ");
            resultBuilder.Append( $"{nameof( HomeLocationId)} = {HomeLocationId}; ");
            return resultBuilder.ToString();
        }

        #region IHotLinkForensicsProvider Members

        public HotLinkMenuItemVM GetForensicsHotLink( int currentEmployeeId, string dbConnectionString)
        {
            // Uses Name, through DisplayName, as the label and pairs Id with the Groups event data
            // type; a null Name gives a null label.
            return new HotLinkMenuItemVM( DisplayName, HotLinkTargetTypes.HistoryTabForensics, Id, true, EventLogDataTypes.Groups, -1);
        }
        #endregion
    }
}
