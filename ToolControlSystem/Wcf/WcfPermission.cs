/*
 * Pairs one permission task with an allowed flag as a data contract.
 */
using System;
using System.Runtime.Serialization;
using ToolControlSystem.Enums;

namespace ToolControlSystem.Wcf
{
    [Serializable]
    [DataContract]
    public class WcfPermission
    {
        public WcfPermission(Permissions task, bool allowed)
        {
            Task = task;
            Allowed = allowed;
        }

        [DataMember]
        public Permissions Task { get; set; }
        [DataMember]
        public bool Allowed { get; set; }

        /// <summary>
        /// Gives the word Task, then the task's enum name, then True or False, separated by spaces.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1} {2}", nameof(Task), Task, Allowed);
        }
    }
}
