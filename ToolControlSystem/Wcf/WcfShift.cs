/*
 * A serializable shift definition with an id, a delete flag, a name, start and end times and a day
 * code, all plain integers or text. Its LogInfo writes every property as "Name = value; " pairs.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using ToolControlSystem.Interfaces;
using ToolControlSystem.Enums;

namespace ToolControlSystem.Wcf
{
  [Serializable]
  [DataContractAttribute]
  public class WcfShift : ILoggable
  {
    [ExcludeFromUpdateTest]
    [DataMemberAttribute]
    public int Id { get; set; }
    [ExcludeFromUpdateTest]
    [DataMemberAttribute]
    public bool Delete { get; set; }
    [DataMemberAttribute]
    public string Name { get; set; }
    [DataMemberAttribute]
    public int StartTime { get; set; }
    [DataMemberAttribute]
    public int EndTime { get; set; }
    [DataMemberAttribute]
    public int DayCode { get; set; }

    /// <summary>
    /// Nothing is skipped, so a null Name prints as an empty value.
    /// </summary>
    public string LogInfo()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append(String.Format("{0} = {1}; ", nameof(Id), Id));
      sb.Append(String.Format("{0} = {1}; ", nameof(Delete), Delete));
      sb.Append(String.Format("{0} = {1}; ", nameof(Name), Name));
      sb.Append(String.Format("{0} = {1}; ", nameof(StartTime), StartTime));
      sb.Append(String.Format("{0} = {1}; ", nameof(EndTime), EndTime));
      sb.Append(String.Format("{0} = {1}; ", nameof(DayCode), DayCode));
      return sb.ToString();
    }
  }
}
