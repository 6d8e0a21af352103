/*
 * Defines request and update data contracts. These are a database stream request, which names a
 * data type with an optional key and event query, and an event query with a date range it can
 * validate. They also include a bundle of device, tool and location updates, and an employee's
 * access record. Most of these types also build a log string of their contents.
 */
namespace ToolControlSystem.Wcf
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlTypes;
    using System.Linq;
    using System.Runtime.Serialization;
    using ToolControlSystem.Enums;
    using ToolControlSystem.Interfaces;
    using ToolControlSystem.LocalizedText;

    #region database update request classes
    [DataContract]
    public class WcfDbStreamRequest
    {
        /// <summary>
        /// DataKey and EventData are nullable, so a request can name just a data type.
        /// </summary>
        [DataMember]
        public DbStreamDataTypes DataType { get; set; }

        [DataMember]
        public int? DataKey { get; set; }

        [DataMember]
        public WcfDbEventStreamRequest EventData { get; set; }
    }

    [DataContract]
    public class WcfDbEventStreamRequest
    {
        public WcfDbEventStreamRequest() { }

        /// <summary>
        /// Language defaults to English when omitted, and Mode is a plain integer stored unchanged.
        /// </summary>
        public WcfDbEventStreamRequest(DateTime start, DateTime end, int mode, EventLogDataTypes objectType, int objectId, Languages language = Languages.English)
        {
            StartTime = start;
            EndTime = end;
            Mode = mode;
            ObjectType = objectType;
            ObjectID = objectId;
            Language = language;
        }

        /// <summary>
        /// Chains to the other constructor first, then sets DisplayText, which only this
        /// constructor can assign.
        /// </summary>
        public WcfDbEventStreamRequest(DateTime start, DateTime end, int mode, EventLogDataTypes objectType, int objectId, string displayText, Languages language = Languages.English)
            : this(start, end, mode, objectType, objectId, language)
        {
            DisplayText = displayText;
        }

        #region Properties

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }

        [DataMember]
        public Languages Language { get; set; }

        [DataMember]
        public int Mode { get; set; }

        [DataMember]
        public EventLogDataTypes ObjectType { get; set; }

        [DataMember]
        public int ObjectID { get; set; }

        /// <summary>
        /// DisplayText has no DataMember attribute and only a getter, so it is not part of the data
        /// contract and a deserialized request has it null.
        /// </summary>
        public string DisplayText { get; }
        #endregion
        
        public string LogInfo()
        {
            // Dates print as day-month-year without times, and Language prints by its enum name.
            return $"{nameof(Mode)}: {Mode}, {nameof(ObjectType)}: {ObjectType.ToString()}, {nameof(ObjectID)}: {ObjectID}, {StartTime:dd-MM-yyyy} : {EndTime:dd-MM-yyyy}, {Language.ToString()}";
        }

        /// <summary>
        /// Returns localized messages, one per invalid date; an empty list means both dates pass.
        /// </summary>
        public List<string> Validate()
        {
            List<string> errors = new List<string>();

            if (!IsValidSqlDate(StartTime))
            {
                errors.Add($"{GUIStrings.DateStart}: {GUIStrings.InvalidParameter}");
            }

            if (!IsValidSqlDate(EndTime))
            {
                errors.Add($"{GUIStrings.DateEnd}: {GUIStrings.InvalidParameter}");
            }

            return errors;
        }

        private bool IsValidSqlDate(DateTime dateTime)
        {
            // Only the lower bound is checked. SqlDateTime.MinValue is the earliest value SQL
            // Server's datetime type stores, so an unset default(DateTime) StartTime fails here
            // and Validate reports it.
            return dateTime >= SqlDateTime.MinValue.Value;
        }
    }
    #endregion


    #region device update classes

    [DataContract]
    public class WcfDeviceUpdate
    {
        [DataMember]
        public WcfDevice Device { get; set; }

        [DataMember]
        public WcfTool Tool { get; set; }

        [DataMember]
        public WcfMasterTool MasterTool { get; set; }

        [DataMember]
        public WcfDefaultTool DefaultTool { get; set; }

        [DataMember]
        public int? ParentLocationId { get; set; }

        /// <summary>
        /// Appends each non-null part's own log text in turn, with no separators between them.
        /// </summary>
        public string LogInfo()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (Device != null)
                sb.Append(Device.LogInfo());
            if(Tool != null)
                sb.Append(Tool.LogInfo());
            if(MasterTool != null)
                sb.Append(MasterTool.LogInfo());
            if(DefaultTool != null)
                sb.Append(DefaultTool.LogInfo());
            if (ParentLocationId != null)
                sb.Append($"{nameof(ParentLocationId)} : {ParentLocationId}; ");
            // An empty builder means every part was null, so a fixed message replaces the blank
            // result.
            if (sb.Length == 0)
                sb.Append("All update items were null");
            return sb.ToString();
        }
    }
    #endregion

    #region employee update methods
    [DataContract]
    [Serializable]
    public class WcfEmployeeAccess
    {
        [DataMember]
        public int EmployeeId { get; set; }

        [DataMember]
        public string PwHash { get; set; }

        [DataMember]
        public string PwSalt { get; set; }

        [DataMember]
        public int NumFailedLogins { get; set; }

        [DataMember]
        public DateTime? LastLogin { get; set; }

        [DataMember]
        public DateTime? LastPwChange { get; set; }

        [DataMember]
        public bool ForcePwChange { get; set; }

        [DataMember]
        public bool Delete { get; set; }

        public string LogInfo()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append($"{nameof(EmployeeId)} = {EmployeeId}; ");
            sb.Append($"{nameof(NumFailedLogins)} = {NumFailedLogins}; ");
            // LastLogin is written only when it has a value, while a null LastPwChange still
            // prints with an empty value. PwHash and PwSalt never appear in the text.
            if (LastLogin != null)
            {
                sb.Append($"{nameof(LastLogin)} = {LastLogin.Value}; ");
            }
            sb.Append($"{nameof(LastPwChange)} = {LastPwChange}; ");
            sb.Append($"{nameof(ForcePwChange)} = {ForcePwChange}; ");
            sb.Append($"{nameof(Delete)} = {Delete}; ");
            return sb.ToString();
        }
    }
    #endregion
}
