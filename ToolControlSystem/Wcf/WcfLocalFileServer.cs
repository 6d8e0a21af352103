/*
 * Carries a file server record (id, path, notes and a delete flag) as a data contract. Helpers
 * clone it, take over another record's editable fields, and render it as a single log line.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    [Serializable]
    [DataContract]
    public class WcfLocalFileServer : ILoggable
    {
        [ExcludeFromUpdateTest, DataMember]
        public int Id { get; set; }
        [DataMember]
        public string ServerPath { get; set; }
        [DataMember]
        public string Notes { get; set; }
        [ExcludeFromUpdateTest, DataMember]
        public bool Delete { get; set; }

        /// <summary>
        /// Shallow member-wise clone; unlike Update, it also carries Id and Delete across.
        /// </summary>
        public WcfLocalFileServer Copy()
        {
            return new WcfLocalFileServer
            {
                Id = Id,
                ServerPath = ServerPath,
                Notes = Notes,
                Delete = Delete
            };
        }

        /// <summary>
        /// Copies only ServerPath and Notes, so the target keeps its own Id and Delete flag; lfs
        /// must not be null.
        /// </summary>
        public void Update(WcfLocalFileServer lfs)
        {
            ServerPath = lfs.ServerPath;
            Notes = lfs.Notes;
        }

        public string LogInfo()
        {
            StringBuilder log = new StringBuilder();
            log.Append(string.Format("{0} = {1}; ", nameof(Id), Id));
            log.Append(string.Format("{0} = {1}; ", nameof(Delete), Delete));
            log.Append("ServerPath = " + ServerPath + "; ");
            log.Append("Notes = " + Notes + "; ");

            return log.ToString();
        }
    }
}
