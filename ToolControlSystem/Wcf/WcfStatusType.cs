/*
 * A serializable status type definition with name and abbreviation text objects, a background
 * string, device support flags and behavior settings. It also serves as a screen object whose
 * display name is the name text's string form.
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
  public class WcfStatusType : ILoggable, IScreenObject
  {
    [ExcludeFromUpdateTest]
    [DataMemberAttribute]
    public int Id { get; set; }
    [DataMemberAttribute]
    public WcfCustomText NameText { get; set; }
    [DataMemberAttribute]
    public WcfCustomText AbbrevText { get; set; }
    [DataMemberAttribute]
    public string Background { get; set; }
    [DataMemberAttribute]
    public StatusTypeSupportedDevices SupportedDevices { get; set; }
    [DataMemberAttribute]
    public StatusTypeBehaviors Behavior { get; set; }
    [DataMemberAttribute]
    public bool ReturnClearPrompt { get; set; }
    [DataMemberAttribute]
    public bool BlockSetPresent { get; set; }
    [DataMemberAttribute]
    public StatusTypeAndonCustomBehaviors AndonCustomBehavior { get; set; }
    [DataMemberAttribute]
    public Boolean Protected { get; set; }
    [DataMemberAttribute]
    public bool UndefinedState { get; set; } = false;

    /// <summary>
    /// Reading DisplayName requires NameText to be set, because its ToString is called directly.
    /// </summary>
    public string DisplayName
    {
      get
      {
        return NameText.ToString();
      }
    }

    /// <summary>
    /// NameText and AbbrevText are logged through their own LogInfo and skipped when null. Every
    /// other property is always written.
    /// </summary>
    public string LogInfo()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append(String.Format("{0} = {1}; ", nameof(Id), Id));
      if (NameText != null)
      {
        sb.Append(String.Format("{0} = {1}; ", nameof(NameText), NameText.LogInfo()));
      }
      if (AbbrevText != null)
      {
        sb.Append(String.Format("{0} = {1}; ", nameof(AbbrevText), AbbrevText.LogInfo()));
      }
      sb.Append(String.Format("{0} = {1}; ", nameof(Background), Background));
      // SupportedDevices is logged as its integer value in binary, so a value of 5 appears as 101,
      // with each digit showing one flag bit.
      sb.Append(String.Format("{0} = {1}; ", nameof(SupportedDevices), Convert.ToString((int)SupportedDevices, 2)));
      sb.Append(String.Format("{0} = {1}; ", nameof(Protected), Protected));
      sb.Append(String.Format("{0} = {1}; ", nameof(Behavior), Behavior.ToString()));
      sb.Append(String.Format("{0} = {1}; ", nameof(ReturnClearPrompt), ReturnClearPrompt));
      sb.Append(String.Format("{0} = {1}; ", nameof(BlockSetPresent), BlockSetPresent));
      sb.Append(String.Format("{0} = {1}; ", nameof(AndonCustomBehavior), AndonCustomBehavior));
      sb.Append(String.Format("{0} = {1}; ", nameof(UndefinedState), UndefinedState));
      return sb.ToString();
    }
  }
}
