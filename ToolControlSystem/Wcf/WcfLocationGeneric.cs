/*
 * Carries only the id, active flag and name of a location, enough for on-screen lists and
 * searches. It provides a display name and a log line built from those three fields.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    [Serializable]
    [DataContract]
    public class WcfLocationGeneric : ILoggable, IScreenObject
    {
        /// <summary>
        /// Returns Name; nothing in this type raises change notifications.
        /// </summary>
        public string DisplayName
        {
            get { return Name; }
        }

        #region Searchable objects needed for screen display
        [ExcludeFromUpdateTest, DataMember]
        public int Id { get; set; }
        [DataMember]
        public bool Deactivated { get; set; }
        [DataMember]
        public string Name { get; set; }
        #endregion


        /// <summary>
        /// Produces a line such as "Id = 5; Deactivated = False; Name = Bay; ".
        /// </summary>
        public string LogInfo()
        {
            StringBuilder log = new StringBuilder();
            log.Append(string.Format("{0} = {1}; ", nameof(Id), Id));
            log.Append(string.Format("{0} = {1}; ", nameof(Deactivated), Deactivated));
            log.Append("Name = " + Name + "; ");

            return log.ToString();
        }
    }
}
