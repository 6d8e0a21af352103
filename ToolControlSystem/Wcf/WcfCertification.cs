using System;
using System.Runtime.Serialization;
using System.Text;
using Common;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf {
    /// <summary>
    /// A <see cref="TemplateCertification"/> that has been adapted for use with a web service
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfCertification : ILoggable, IScreenObject {
        /// <summary>
        /// The unique integer identifier ID, or -1 if it does not exist
        /// </summary>
        [DataMember, ExcludeFromUpdateTest]
        public int Id { get; set; }
        /// <summary>
        /// True if the certification should be deleted from the database
        /// </summary>
        [DataMember, ExcludeFromUpdateTest]
        public bool Delete { get; set; }
        /// <summary>
        /// The text of the user-defined certification
        /// </summary>
        [DataMember]
        public WcfCustomText CustomText { get; set; }


        /// <summary>
        /// The value that should be displayed to the user to represent this <see cref="WcfCertification"/>
        /// </summary>
        public string DisplayName => CustomText.ToString();


         /// <summary>
        /// A method to support being able to log the entire contents of this class.
        /// For Trace Mode Logging.
        /// </summary>
        /// <returns>A string representation of all content of this class</returns>
        public string LogInfo() {
            // CustomText is logged only when it is set. DisplayName, by contrast, throws when
            // CustomText is null.
            StringBuilder LogMsg = new StringBuilder();

             // This line is the trace output for the certification.
             LogMsg.Append($"{nameof(Id)} = {Id}; ");
            LogMsg.Append($"{nameof(Delete)} = {Delete}; ");
            if (CustomText != null) LogMsg.Append("CustomText = " + CustomText.LogInfo() + "; ");

            return LogMsg.ToString();
        }
    }
}
