/*
 * Bundles an employee, its access settings, its location profile relations and its group ids into
 * one WCF update message. LogInfo chains the nested records' own traces.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;
using System.Linq;

namespace ToolControlSystem.Wcf
{
    /// <summary>
    /// A WCF data contract class.  Do not change the member names without regenerating the web service reference.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfEmployeeUpdate
    {
        [DataMember]
        public WcfEmployee Employee { get; set; }

        [DataMember]
        public WcfEmployeeAccess EmployeeAccess { get; set; }

        [DataMember]
        public WcfProfileRelation[] LocationProfiles { get; set; }

        [DataMember]
        public int[] Groups { get; set; }

        /// <summary>
        /// Any null part is skipped, and the arrays contribute only a count. An empty Groups array
        /// logs "Groups count 0; ", while a null one logs nothing.
        /// </summary>
        public string LogInfo()
        {
            StringBuilder resultBuilder = new StringBuilder();
            if( Employee != null)
                resultBuilder.Append( Employee.LogInfo());
            if( EmployeeAccess != null)
                resultBuilder.Append( EmployeeAccess.LogInfo());
            if( LocationProfiles != null)
                resultBuilder.Append( $"{nameof( LocationProfiles)} count {LocationProfiles.Count()}; ");
            if( Groups != null)
                resultBuilder.Append( $"{nameof( Groups)} count {Groups.Count()}; ");
            return resultBuilder.ToString();
        }
    }
}
