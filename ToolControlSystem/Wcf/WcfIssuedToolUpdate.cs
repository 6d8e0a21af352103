/*
 * Carries an issued tool record along with the employee and the quantities to issue and to return,
 * all set through its only constructor.
 */
namespace ToolControlSystem.Wcf
{
    using System;
    using System.Runtime.Serialization;
    using System.Text;

    using ToolControlSystem.Interfaces;

    [Serializable]
    [DataContract]
    public class WcfIssuedToolUpdate : ILoggable
    {
        /// <summary>
        /// Assigns the arguments exactly as given; no value is checked, so null tools and zero or
        /// negative quantities are stored unchanged.
        /// </summary>
        public WcfIssuedToolUpdate(WcfIssuedTool issuedTool, int employeeId, decimal quantityToIssue, decimal quantityToReturn)
        {
            IssuedTool = issuedTool;
            EmployeeId = employeeId;
            QuantityToIssue = quantityToIssue;
            QuantityToReturn = quantityToReturn;
        }
        
        #region Properties

        [DataMember]
        public WcfIssuedTool IssuedTool { get; set; }

        [DataMember]
        public int EmployeeId { get; set; }

        [DataMember]
        public decimal QuantityToIssue { get; set; }

        [DataMember]
        public decimal QuantityToReturn { get; set; }

        #endregion

        #region Methods
        public string LogInfo()
        {
            var sb = new StringBuilder();
            // The issued tool's text leads with no separator. The decimal quantities print using
            // the current culture, so 2.5 appears as "QuantityToIssue = 2.5; " under a culture
            // that uses a dot.
            if(IssuedTool != null)
                sb.Append(IssuedTool.LogInfo());
            sb.Append($"{nameof(EmployeeId)} = {EmployeeId}; ");
            sb.Append($"{nameof(QuantityToIssue)} = {QuantityToIssue}; ");
            sb.Append($"{nameof(QuantityToReturn)} = {QuantityToReturn}; ");
            return sb.ToString();
        }

        #endregion
    }
}
