using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;
using System.IO;

namespace ToolControlSystem.Wcf
{
    [Serializable, DataContract]
    public class WcfFileTransferRequest
    {
        /// <summary>
        /// This has no DataMember, so the ID is never sent across the wire and arrives as 0 after
        /// deserialization.
        /// </summary>
        [ExcludeFromMatchTest, ExcludeFromUpdateTest]
        public int ID { get; set; }

        [DataMember]
        public FileTypes Type { get; set; }

        /// <summary>
        /// Index of a certain image type of a tool (view index, notes index)
        /// </summary>
        [DataMember]
        public int TypeIndex { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public bool DownloadFromService { get; set; }
        
        /// <summary>
        /// File name only, no directory path separtors are allowed
        /// </summary>
        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public long TimeStampTicks { get; set; }

        [DataMember]
        public DateTime? StartTime { get; set; } = null;
        [DataMember]
        public DateTime? EndTime { get; set; } = null;

        public string LogInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"{nameof(ID)} = {ID}; ");
            sb.Append($"{nameof(Type)} = {Type}; ");
            sb.Append($"{nameof(TypeIndex)} = {TypeIndex}; ");
            sb.Append($"{nameof(DownloadFromService)} = {DownloadFromService}; ");
            sb.Append("SerialNumber = " + SerialNumber + "; ");
            sb.Append($"{nameof(TimeStampTicks)} = {TimeStampTicks}; ");
            sb.Append("FileName = " + FileName + "; ");
            if (StartTime != null)
                sb.Append($"{nameof(StartTime)} = {StartTime}; ");
            if (EndTime != null)
                sb.Append($"{nameof(EndTime)} = {EndTime}; ");
            return sb.ToString();
        }

        /// <summary>
        /// Call this before using the request to build a path; it throws ArgumentException on the
        /// first bad field and returns quietly when all are valid.
        /// </summary>
        public void Validate()
        {
            if (TypeIndex < 0)
            {
                throw new ArgumentException("Invalid index");
            }
            if (TimeStampTicks < 0)
            {
                throw new ArgumentException("Invalid timestamp");
            }
            // Path.GetFileName strips any directory part, so a name like "a\b.png" no longer
            // matches itself and is rejected, as are an empty name and "." or "..", which name a
            // folder. A null name is not checked here.
            if (FileName != null)
            {
                if (Path.GetFileName(FileName) != FileName || FileName.TrimEnd('.', ' ').Length == 0)
                {
                    throw new ArgumentException("Invalid FileName");
                }
            }
            // The serial number gets the same check as the file name, which suggests it is used as
            // a path segment; a null one is not checked.
            if (SerialNumber != null)
            {
                if (Path.GetFileName(SerialNumber) != SerialNumber || SerialNumber.TrimEnd('.', ' ').Length == 0)
                {
                    throw new ArgumentException("Invalid SerialNumber");
                }
            }
        }
    }
}
