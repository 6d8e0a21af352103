/*
 * Describes one tool issued to an employee as a WCF data contract: which tool, to whom, where, for
 * which work order, when, how many, and whether it is in transit. LogInfo writes the required
 * fields every time, and writes the nullable location, generic id and work order only when they
 * are set.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    /// <summary>
    /// A WCF data contract class.  Do not change the member names without regenerating the web service reference.
    /// This class cannot inherit from IssuedToolBase<T> because it is not understood by WCF
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfIssuedTool : ILoggable
    {
        [DataMember]
        [ExcludeFromUpdateTest]
        public int Id { get; set; }
        [DataMember]
        [ExcludeFromUpdateTest]
        public int ToolId { get; set; }
        [DataMember]
        [ExcludeFromUpdateTest]
        [ExcludeFromMatchTest]
        public Enums.IssueBehavior IssueBehavior { get; set; }
        /// <summary>
        /// EmployeeId is required, while LocationId and GenericId may be null.
        /// </summary>
        [DataMember]
        public int EmployeeId { get; set; }
        [DataMember]
        [IsDbNullable]
        public int? LocationId { get; set; }
        [DataMember]
        [IsDbNullable]
        public int? GenericId { get; set; }
        [DataMember]
        [IsDbNullable]
        public string WorkOrder { get; set; }
        [DataMember]
        public DateTime IssuedTime { get; set; }
        [DataMember]
        public bool InTransit { get; set; }
        [DataMember]
        public decimal Quantity { get; set; }

        /// <summary>
        /// The field order is fixed. A record without LocationId, GenericId and WorkOrder gives
        /// seven parts, ending with Quantity.
        /// </summary>
        public string LogInfo()
        {
            StringBuilder resultBuilder = new StringBuilder();
            resultBuilder.Append( $"{nameof( Id)} = {Id}; ");
            resultBuilder.Append( $"{nameof( ToolId)} = {ToolId}; ");
            resultBuilder.Append( $"{nameof( IssueBehavior)} = {IssueBehavior}; ");
            resultBuilder.Append( $"{nameof( EmployeeId)} = {EmployeeId}; ");
            if( LocationId != null)
            {
                resultBuilder.Append( $"{nameof( LocationId)} = {LocationId.Value}; ");
            }
            if( GenericId != null)
            {
                resultBuilder.Append( $"{nameof( GenericId)} = {GenericId.Value}; ");
            }
            if( WorkOrder != null)
            {
                resultBuilder.Append( "WorkOrder = " + WorkOrder + "; ");
            }
            // IssuedTime uses DateTime's default ToString, which follows the current culture and
            // includes seconds but not the Kind, so UTC and local times look alike in the log.
            resultBuilder.Append( $"{nameof( IssuedTime)} = {IssuedTime}; ");
            resultBuilder.Append( $"{nameof( InTransit)} = {InTransit}; ");
            resultBuilder.Append( $"{nameof( Quantity)} = {Quantity}; ");
            return resultBuilder.ToString();
        }
    }
}
