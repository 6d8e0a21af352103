/*
 * Carries one event log row over WCF as a flat data contract: an action, its time, and optional
 * ids for tools, locations, employees, groups and parent records. LogInfo turns the row into a
 * single trace line in a fixed field order. It always writes ID, EventTime, Action and DataType,
 * and writes each optional field only when it has a value.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using ToolControlSystem.Interfaces;
using ToolControlSystem.Enums;

namespace ToolControlSystem.Wcf
{
    /// <summary>
    /// A WCF data contract class.  Do not change the member names without regenerating the web service reference.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfEventLog : ILoggable
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public DateTime EventTime { get; set; }
        /// <summary>
        /// Action and DataType are enums. Their log text is the member name, or the plain number
        /// for a value that has no defined name.
        /// </summary>
        [DataMember]
        public LogActions Action { get; set; }
        [DataMember]
        public int? ToolId { get; set; }
        [DataMember]
        public int? Drawer { get; set; }
        [DataMember]
        public int? RoiID { get; set; }
        [DataMember]
        public int? LocationSourceID { get; set; }
        [DataMember]
        public int? LocationDestID { get; set; }
        [DataMember]
        public int? LocationGenericID { get; set; }
        [DataMember]
        public string WorkOrder { get; set; }
        [DataMember]
        public int? ParentAffEmpID { get; set; }
        [DataMember]
        public int? ParentSourceID { get; set; }
        [DataMember]
        public int? ParentDestID { get; set; }
        [DataMember]
        public int? ParentGroupID { get; set; }
        [DataMember]
        public int? EmployeeId { get; set; }
        [DataMember]
        public int? AffectedEmployeeId { get; set; }
        [DataMember]
        public int? GroupID { get; set; }
        [DataMember]
        public decimal? Quantity { get; set; }
        [DataMember]
        public EventLogDataTypes DataType { get; set; }
        [DataMember]
        public int? DataIDWas { get; set; }
        [DataMember]
        public int? DataIDIs { get; set; }
        [DataMember]
        public string Data { get; set; }
        [DataMember]
        public int? SessionID { get; set; }
        [DataMember]
        public int? DeviceID { get; set; }


        public string LogInfo()
        {
            // A row holding only the required fields still yields four parts, for example "ID 12;
            // EventTime ...; Action ...; DataType ...; ". Each non-null optional field adds "Name
            // value; " in declaration order.
            StringBuilder resultBuilder = new StringBuilder();
            resultBuilder.Append( $"{nameof( ID)} {ID}; ");
            // In this custom format, / and : are replaced by the current culture's date and time
            // separators, and HH gives a 24-hour clock. The same instant can therefore be logged
            // with different separators on differently configured machines.
            resultBuilder.Append( "EventTime " + EventTime.ToString( "MM/dd/yyyy HH:mm:ss") + "; ");
            resultBuilder.Append( $"{nameof( Action)} {Action}; ");
            if( ToolId != null)
                resultBuilder.Append( $"{nameof( ToolId)} {ToolId.Value}; ");
            if( Drawer != null)
                resultBuilder.Append( $"{nameof( Drawer)} {Drawer.Value}; ");
            if( RoiID != null)
                resultBuilder.Append( $"{nameof( RoiID)} {RoiID.Value}; ");
            if( LocationSourceID != null)
                resultBuilder.Append( $"{nameof( LocationSourceID)} {LocationSourceID.Value}; ");
            if( LocationDestID != null)
                resultBuilder.Append( $"{nameof( LocationDestID)} {LocationDestID.Value}; ");
            if( LocationGenericID != null)
                resultBuilder.Append( $"{nameof( LocationGenericID)} {LocationGenericID.Value}; ");
            // WorkOrder and Data are left out only when null; an empty string still writes
            // "WorkOrder ; ".
            if( WorkOrder != null)
                resultBuilder.Append( "WorkOrder " + WorkOrder + "; ");
            if( ParentAffEmpID != null)
                resultBuilder.Append( $"{nameof( ParentAffEmpID)} {ParentAffEmpID.Value}; ");
            if( ParentSourceID != null)
                resultBuilder.Append( $"{nameof( ParentSourceID)} {ParentSourceID.Value}; ");
            if( ParentDestID != null)
                resultBuilder.Append( $"{nameof( ParentDestID)} {ParentDestID.Value}; ");
            if( ParentGroupID != null)
                resultBuilder.Append( $"{nameof( ParentGroupID)} {ParentGroupID.Value}; ");
            if( EmployeeId != null)
                resultBuilder.Append( $"{nameof( EmployeeId)} {EmployeeId.Value}; ");
            if( AffectedEmployeeId != null)
                resultBuilder.Append( $"{nameof( AffectedEmployeeId)} {AffectedEmployeeId.Value}; ");
            if( GroupID != null)
                resultBuilder.Append( $"{nameof( GroupID)} {GroupID.Value}; ");
            // Interpolation formats the decimal with the current culture, so the decimal separator
            // in the log follows machine settings.
            if( Quantity != null)
                resultBuilder.Append( $"{nameof( Quantity)} {Quantity.Value}; ");
            resultBuilder.Append( $"{nameof( DataType)} {DataType}; ");
            if( DataIDWas != null)
                resultBuilder.Append( $"{nameof( DataIDWas)} {DataIDWas.Value}; ");
            if( DataIDIs != null)
                resultBuilder.Append( $"{nameof( DataIDIs)} {DataIDIs.Value}; ");
            if( Data != null)
                resultBuilder.Append( "Data " + Data + "; ");
            if( SessionID != null)
                resultBuilder.Append( $"{nameof( SessionID)} {SessionID.Value}; ");
            if( DeviceID != null)
                resultBuilder.Append( $"{nameof( DeviceID)} {DeviceID.Value}; ");
            return resultBuilder.ToString();
        }
    }
}
