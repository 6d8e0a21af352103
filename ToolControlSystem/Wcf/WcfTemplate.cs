using System;
using System.Linq;
using System.Runtime.Serialization;
using Common;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf {
    /// <summary>
    /// A <see cref="Template"/> that has been adapted for use with a web service
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfTemplate : IScreenObject, ILoggable {
        /// <summary>
        /// Initialize a <see cref="WcfTemplate"/> with the given Id and name
        /// </summary>
        /// <param name="id">The unique integer identifier ID, or -1 if it does not exist</param>
        /// <param name="name">The name of the template</param>
        public WcfTemplate(int id, string name) {
            // Pass -1 as the id when the template does not yet exist.
            Id = id;
            DisplayName = name;
        }

        /// <summary>
        /// Initialize a <see cref="WcfTemplate"/> to initial values
        /// </summary>
        public WcfTemplate() {
        }

        /// <summary>
        /// The unique integer identifier ID, or -1 if it does not exist
        /// </summary>
        [DataMember]
        public int Id { get; set; }
        /// <summary>
        /// The name of the template
        /// </summary>
        [DataMember]
        public string DisplayName { get; set; }

       /// <summary>
        /// A method to support being able to log the entire contents of this class.
        /// For Trace Mode Logging.
        /// </summary>
        /// <returns>A string representation of all content of this class</returns>
        public string LogInfo() {
            // A null DisplayName is written as an empty value, and the method does not throw.
            return $"{nameof(Id)}: {Id}; " +
                   $"{nameof(DisplayName)}: {DisplayName}; ";
        }
    }

    /// <summary>
    /// Stores information about the relationship between a <see cref="Generic"/> and a <see cref="Template"/>
    /// </summary>
    [Serializable]
    [DataContract]
    public struct WcfTemplateGenericJunction {
        /// <summary>
        /// The integer id of the generic that is a member of the template
        /// </summary>
        [DataMember]
        public readonly int GenericId;
        /// <summary>
        /// True when work order numbers must be associated with a tool of this type
        /// </summary>
        [DataMember]
        public readonly bool WorkOrderEnabled;

        /// <summary>
        /// Initialize a <see cref="WcfTemplateGenericJunction"/> for the given values
        /// </summary>
        /// <param name="genericId">The integer id of the generic that is a member of the template</param>
        /// <param name="workOrderEnabled">True when work order numbers must be associated with a tool of this type</param>
        public WcfTemplateGenericJunction(int genericId, bool workOrderEnabled) {
            // The fields are readonly, so a junction cannot be changed once built; build a new one
            // instead.
            GenericId = genericId;
            WorkOrderEnabled = workOrderEnabled;
        }

        /// <summary>
        /// Represent this <see cref="WcfTemplateGenericJunction"/> as a string
        /// </summary>
        public override string ToString() {
            // This is the form that WcfTemplateUpdate.LogInfo joins into its log, for example "Id:
            // 7 WO: True".
            return $"Id: {GenericId} WO: {WorkOrderEnabled}";
        }
    }

   
    /// <summary>
    /// Stores information about changes that need to be made to a <see cref="Template"/>
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfTemplateUpdate : ILoggable, IScreenObject {
        /// <summary>
        /// The unique integer identifier ID, or -1 if it does not exist
        /// </summary>
        [DataMember, ExcludeFromUpdateTest]
        public int Id { get; set; }
        /// <summary>
        /// The name of the template
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// True if the template should be deleted from the database
        /// </summary>
        [DataMember, ExcludeFromUpdateTest]
        public bool Delete { get; set; }
        /// <summary>
        /// All of the <see cref="Generic"/> that belong to the template
        /// </summary>
        [DataMember]
        public WcfTemplateGenericJunction[] Generics { get; set; }


        /// <summary>
        /// The value that should be displayed to the user to represent this <see cref="WcfTemplateUpdate"/>
        /// </summary>
        public string DisplayName {
            // This is read-only and mirrors Name, so setting Name is the only way to change what
            // is displayed.
            get { return Name; }
        }

        /// <summary>
        /// A method to support being able to log the entire contents of this class.
        /// For Trace Mode Logging.
        /// </summary>
        /// <returns>A string representation of all content of this class</returns>
        public string LogInfo() {
            // Id and Delete are always logged. Generics is left out entirely when it is null.
            var info = new System.Text.StringBuilder();

            // build the log
            info.Append($"{nameof(Id)} = {Id}; ");
            info.Append("Name = " + Name + "; ");
            info.Append($"{nameof(Delete)} = {Delete}; ");
            if (Generics != null) {
                // Only the first 10 junctions are listed, which keeps the log short. The count
                // shows the full length; for example, 25 generics log "count: (25" followed by 10
                // entries.
                info.Append($"{nameof(Generics)} count: ({Generics.Length} " +
                            $"{string.Join(", ", Generics.Take(10))} )");
            }

            return info.ToString();
        }
    }

    /// <summary>
    /// Contains one instance of a junction between a <see cref="Template"/> and a <see cref="Generic"/>
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfTemplate_Generic : ILoggable {
        /// <summary>
        /// Initialize a <see cref="WcfTemplate_Generic"/> to the specified values
        /// </summary>
        /// <param name="templateId">The ID of the template</param>
        /// <param name="genericId">The ID of the generic</param>
        /// <param name="workOrderEnabled">True when a work order is required for tools of this type</param>
        public WcfTemplate_Generic(int templateId, int genericId, bool workOrderEnabled) {
            // The values are stored as given, with no check that the template or the generic
            // exists.
            TemplateId = templateId;
            GenericId = genericId;
            WorkOrderEnabled = workOrderEnabled;
        }

        /// <summary>
        /// A parameterless constructor; all values stay at their defaults of 0 and false.
        /// </summary>
        public WcfTemplate_Generic() { }

        /// <summary>
        /// The id of the template this junction corresponds to
        /// </summary>
        [DataMember]
        public int TemplateId { get; set; }
        /// <summary>
        /// The id of the generic this junction involves
        /// </summary>
        [DataMember]
        public int GenericId { get; set; }
        /// <summary>
        /// True if the generic is enabled for work orders
        /// </summary>
        [DataMember]
        public bool WorkOrderEnabled { get; set; }

       /// <summary>
        /// A method to support being able to log the entire contents of this class.
        /// For Trace Mode Logging.
        /// </summary>
        /// <returns>A string representation of all content of this class</returns>
        public string LogInfo() {
            // Every field is a value type, so this always produces a complete line.
            return $"{nameof(TemplateId)}: {TemplateId}; " +
                   $"{nameof(GenericId)}: {GenericId}; " +
                   $"{nameof(WorkOrderEnabled)}: {WorkOrderEnabled}; ";
        }
    }
}
