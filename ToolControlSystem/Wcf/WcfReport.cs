/*
 * A serializable report record with identity, type, an optional owner, a data string and a delete
 * flag. It is built through one constructor that sets every property, and it formats itself for
 * logs.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
  [Serializable]
  [DataContractAttribute]
  public class WcfReport : ILoggable
  {
    [DataMemberAttribute]
    public int Id { get; set; }
    [DataMemberAttribute]
    public string Name { get; set; }
    [DataMemberAttribute]
    public string Description { get; set; }
    [DataMemberAttribute]
    public ReportTypes ReportType { get; set; }
    [DataMemberAttribute]
    public int? Owner { get; set; }
    [DataMemberAttribute]
    public string Data { get; set; }
    [ExcludeFromUpdateTest]
    [DataMemberAttribute]
    public bool Delete { get; set; }

    /// <summary>
    /// This is the only constructor in the code, so callers must supply all seven values.
    /// </summary>
    public WcfReport(int id,
                     string name,
                     string description,
                     ReportTypes reportType,
                     int? owner,
                     string data,
                     bool delete)
    {
      Id = id;
      Name = name;
      Description = description;
      ReportType = reportType;
      Owner = owner;
      Data = data;
      Delete = delete;
    }

    /// <summary>
    /// Every property is written except Data, which appears only as its length and is skipped
    /// entirely when null. A null Owner prints as an empty value.
    /// </summary>
    public string LogInfo()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append(String.Format("{0} = {1}; ", nameof(Id), Id));
      sb.Append(String.Format("{0} = {1}; ", nameof(Name), Name));
      sb.Append(String.Format("{0} = {1}; ", nameof(Description), Description));
      sb.Append(String.Format("{0} = {1}; ", nameof(ReportType), ReportType));
      sb.Append(String.Format("{0} = {1}; ", nameof(Owner), Owner));
      if (Data != null)
        sb.Append(String.Format("{0} Length = {1}; ", nameof(Data), Data.Length));
      sb.Append(String.Format("{0} = {1}; ", nameof(Delete), Delete));
      return sb.ToString();
    }
  }
}
