/*
 * A serializable record of a session at a location, with a serial number, an end time kept as text
 * and the file types available. It formats itself for logs.
 */
using System;
using System.Text;
using System.Linq;
using System.Runtime.Serialization;
using ToolControlSystem.Interfaces;
using ToolControlSystem.Enums;

namespace ToolControlSystem.Wcf
{
  [Serializable]
  [DataContractAttribute]
  public class WcfSession : ILoggable
  {
    [DataMemberAttribute]
    public int LocationID { get; set; }
    [DataMemberAttribute]
    public int SessionID { get; set; }
    [DataMemberAttribute]
    public string SerialNumber { get; set; }
    [DataMemberAttribute]
    public string EndTimeString { get; set; }
    [DataMemberAttribute]
    public FileTypes[] FilesAvailable { get; set; }

    public string LogInfo()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append(String.Format("{0} = {1}; ", nameof(LocationID), LocationID));
      sb.Append(String.Format("{0} = {1}; ", nameof(SessionID), SessionID));
      sb.Append(String.Format("{0} = {1}; ", nameof(SerialNumber), SerialNumber));
      sb.Append(String.Format("{0} = {1}; ", nameof(EndTimeString), EndTimeString));
      // The file list is set only through its property, never by a constructor. It is logged
      // comma-joined, and only when not null.
      if (FilesAvailable != null)
      {
        sb.Append(String.Format("{0} = {1}; ", nameof(FilesAvailable), String.Join(",", FilesAvailable)));
      }
      return sb.ToString();
    }

    /// <summary>
    /// Leaves every property at its default, including a null FilesAvailable.
    /// </summary>
    public WcfSession()
    {
    }

    public WcfSession(int locationID, int sessionID, string serialNumber, string endTimeString)
    {
      LocationID = locationID;
      SessionID = sessionID;
      SerialNumber = serialNumber;
      EndTimeString = endTimeString;
    }
  }
}
