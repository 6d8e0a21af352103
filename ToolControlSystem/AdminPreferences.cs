/*
 * Holds administrator settings (display language, whether the database is kept in memory, service
 * connections and local file server strings) and renders them as multi-line log text. The lists
 * are public settable properties, so they can be replaced or set to null after construction.
 */
using System;
using System.Collections.Generic;
using System.Text;

using ToolControlSystem.Enums;

namespace ToolControlSystem
{
    [Serializable]
    public class AdminPreferences
    {
        /// <summary>
        /// Defaults to English, an on-disk database and two empty lists, so a fresh instance has no
        /// null collections.
        /// </summary>
        public AdminPreferences()
        {
            this.Language = Languages.English;
            this.StoreDatabaseInMemory = false;
            this.ServiceOptions = new List<AdminServiceConnectionInfo>();
            this.LocalFileServers = new List<string>();
        }

        public Languages Language { get; set; }
        public bool StoreDatabaseInMemory { get; set; }
        public List<AdminServiceConnectionInfo> ServiceOptions { get; set; }
        public List<string> LocalFileServers { get; set; }


        /// <summary>
        /// Writes one line per setting. Each service adds its own LogInfo line, and a null list
        /// leaves only its heading.
        /// </summary>
        public string LogInfo()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.AppendLine("AdminPreferences");
            sb.AppendLine(string.Format("{0} = {1}; ", nameof(Language), Language));
            sb.AppendLine(string.Format("{0} = {1}; ", nameof(StoreDatabaseInMemory), StoreDatabaseInMemory));

            sb.AppendLine("ServiceOptions: ");
            if (this.ServiceOptions != null)
            {
                foreach (var serviceOption in this.ServiceOptions)
                {
                    sb.AppendLine(serviceOption.LogInfo());
                }
            }

            sb.AppendLine("LocalFileServers: ");
            if (this.LocalFileServers != null)
            {
                foreach (var fileServer in this.LocalFileServers)
                {
                    sb.AppendLine(fileServer);
                }
            }

            return sb.ToString();
        }
    }
}
