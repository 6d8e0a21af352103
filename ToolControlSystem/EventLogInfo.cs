/*
 * Tracks the device's own location, the signed-in employee and the current work session, and
 * stamps that context onto event log records. StartSession fills the session members and a new
 * SessionID, while EndSession and Clear empty them. CreateEventLogDevice copies whatever is set at
 * the moment of the call, and the logged-out variant carries only the device location, action,
 * time and data. LogInfo and WorkLocationDisplayString render the same state, skipping unset
 * members.
 */
using System;
using System.Text;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;
using ToolControlSystem.Wcf;

namespace ToolControlSystem
{
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class EventLogInfo : ILoggable
    {
        /// <summary>
        /// Zero point for session IDs: a session ID counts seconds after this date.
        /// </summary>
        [NonSerialized]
        private static readonly System.DateTime BaseDateTime = new System.DateTime(2019, 1, 1);

        /// <summary>
        /// Reverses the ID made by StartSession. An ID of 90 gives the base date plus 90 seconds.
        /// </summary>
        public static DateTime GetDateTimeFromSessionId(int sessionId)
        {
            return BaseDateTime.AddSeconds(sessionId);
        }

        //could be live tool storage location or a Kit ID 
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WcfLocation WorkLocation { get; private set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public WcfLocationGeneric LocationGeneric { get; private set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DeviceLocationId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DeviceParentLocationId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? CurrentEmployeeId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? WorkLocationParentId { get; private set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkOrder { get; private set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? SessionID { get; private set; }

        /// <summary>
        /// Seconds are truncated to int. The ID is measured from UtcNow, so the time it maps back
        /// to reads as UTC.
        /// </summary>
        public void StartSession(int? workLocationParentId, WcfLocation workLocation, WcfLocationGeneric subLocation, string workOrder)
        {
            // Generate a unique ID for this session: Seconds from now (UTC) to our base date
            this.SessionID = (int)(DateTime.UtcNow - BaseDateTime).TotalSeconds;
            this.WorkLocation = workLocation;
            this.WorkLocationParentId = workLocationParentId;
            this.LocationGeneric = subLocation;
            this.WorkOrder = workOrder;
        }

        /// <summary>
        /// Clears only the session members. The device location IDs and the current employee are
        /// kept.
        /// </summary>
        public void EndSession()
        {
            this.SessionID = null;
            this.WorkLocation = null;
            this.WorkLocationParentId = null;
            this.LocationGeneric = null;
            this.WorkOrder = null;
        }

        /// <summary>
        /// The device location is both source and DeviceID, and the work location, its parent and
        /// the sub-location form the destination. A null eventTime means the current UTC time.
        /// Outside a session, the destination, work order and SessionID come out null.
        /// </summary>
        public WcfEventLog CreateEventLogDevice(LogActions action, DateTime? eventTime, string data = null)
        {
            WcfEventLog item = new WcfEventLog
            {
                Action = action,
                EventTime = eventTime ?? DateTime.UtcNow,

                LocationSourceID = this.DeviceLocationId,
                ParentSourceID = this.DeviceParentLocationId,

                EmployeeId = this.CurrentEmployeeId,

                LocationDestID = this.WorkLocation?.Id,
                ParentDestID = this.WorkLocationParentId,
                LocationGenericID = this.LocationGeneric?.Id,
                WorkOrder = this.WorkOrder,

                Data = data,

                SessionID = this.SessionID,

                DeviceID = this.DeviceLocationId

            };
            return item;
        }


        /// <summary>
        /// Sets only action, time, data and the device's source location and parent. Employee,
        /// destination, session and device ID are left unset.
        /// </summary>
        public WcfEventLog CreateEventLogDeviceLoggedOut(LogActions action, DateTime? eventTime, string data = null)
        {
            WcfEventLog item = new WcfEventLog
            {
                Action = action,
                EventTime = eventTime ?? DateTime.UtcNow,

                LocationSourceID = this.DeviceLocationId,
                ParentSourceID = this.DeviceParentLocationId,

                Data = data
            };
            return item;
        }

        /// <summary>
        /// Signs out the employee, then ends any session. The device location IDs are kept.
        /// </summary>
        public void Clear()
        {
            this.CurrentEmployeeId = null;
            this.EndSession();
        }



        /// <summary>
        /// The two device IDs are always written. Each other member appears only when non-null, as
        /// "Name = value; ".
        /// </summary>
        public string LogInfo()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("{0} = {1}; ", nameof(DeviceLocationId), DeviceLocationId));
            sb.Append(string.Format("{0} = {1}; ", nameof(DeviceParentLocationId), DeviceParentLocationId));
            if (CurrentEmployeeId != null)
                sb.Append(string.Format("{0} = {1}; ", nameof(CurrentEmployeeId), CurrentEmployeeId.Value));
            if (WorkLocation != null)
                sb.Append(string.Format("{0} = {1} / {2}; ", nameof(WorkLocation), WorkLocation.Id, WorkLocation.DisplayName));
            if (WorkLocationParentId != null)
                sb.Append(string.Format("{0} = {1}; ", nameof(WorkLocationParentId), WorkLocationParentId.Value));
            if (LocationGeneric != null)
                sb.Append(string.Format("{0} = {1} / {2}; ", nameof(LocationGeneric), LocationGeneric.Id, LocationGeneric.DisplayName));
            if (WorkOrder != null)
                sb.Append("WorkOrder = " + WorkOrder + "; ");
            if (SessionID != null)
                sb.Append(string.Format("{0} = {1}; ", nameof(SessionID), SessionID.Value));

            return sb.ToString();
        }

        /// <summary>
        /// Joins work location, sub-location and work order with " / ", skipping null ones. Work
        /// location "A" plus work order "W1" gives "A / W1", and nothing set gives an empty string.
        /// </summary>
        public string WorkLocationDisplayString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                bool foundOne = false;

                if (WorkLocation != null)
                {
                    sb.Append(WorkLocation.DisplayName);
                    foundOne = true;
                }
                if (LocationGeneric != null)
                {
                    if (foundOne)
                    {
                        sb.Append(" / ");
                    }
                    sb.Append(LocationGeneric.DisplayName);
                    foundOne = true;
                }
                if (WorkOrder != null)
                {
                    if (foundOne)
                    {
                        sb.Append(" / ");
                    }
                    sb.Append(WorkOrder);
                    foundOne = true;
                }
                return sb.ToString();
            }
        }

    }
}
