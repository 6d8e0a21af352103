/*
 * Defines the data contracts for parameters passed to and from the service. These are a named
 * parameter that holds its value in one of several nullable typed slots, and a service settings
 * bundle built from SMTP, authentication and device-service lockout sub-objects plus optional
 * scalar settings. Each type formats itself for logging as "Name = value; " pairs and skips unset
 * values. The bundle's log text is its sub-objects' text followed by its own fields. The SMTP
 * settings also raise change notifications through their base class whenever a property really
 * changes.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using ToolControlSystem.Interfaces;
using ToolControlSystem.Enums;
using System.Linq;
using Common;

namespace ToolControlSystem.Wcf
{
  /// <summary>
  /// A single named setting whose value sits in whichever typed slot the caller fills. The name
  /// comes either from one of two enums or from a plain string.
  /// </summary>
  [Serializable]
  [DataContractAttribute]
  public class WcfParameter : ILoggable
  {
    private WcfParameter()
    {
    } // Hide default constructor for external code

    /// <summary>
    /// Both enum overloads store the member's name text, so members of the two enums that share a
    /// name produce identical parameters.
    /// </summary>
    public WcfParameter(ParameterNamesDevice paramName,
                        string valueText = null,
                        DateTime? valueDateTime = null,
                        int? valueLong = null,
                        double? valueDouble = null,
                        bool? valueBoolean = null)
      : this(paramName.ToString(),
             valueText,
             valueDateTime,
             valueLong,
             valueDouble,
             valueBoolean)
    { }

    public WcfParameter(ParameterNamesService paramName,
                        string valueText = null,
                        DateTime? valueDateTime = null,
                        int? valueLong = null,
                        double? valueDouble = null,
                        bool? valueBoolean = null)
      : this(paramName.ToString(),
             valueText,
             valueDateTime,
             valueLong,
             valueDouble,
             valueBoolean)
    { }

    /// <summary>
    /// Values are stored as given, and nothing requires exactly one slot to be filled, so a
    /// parameter may carry several values or none.
    /// </summary>
    public WcfParameter(string name,
                        string valueText = null,
                        DateTime? valueDateTime = null,
                        int? valueLong = null,
                        double? valueDouble = null,
                        bool? valueBoolean = null)
    {
      Name = name;
      ValueText = valueText;
      ValueDateTime = valueDateTime;
      ValueLong = valueLong;
      ValueDouble = valueDouble;
      ValueBoolean = valueBoolean;
    }

    [ExcludeFromUpdateTest]
    [DataMemberAttribute]
    public string Name { get; set; }
    [IsDbNullable]
    [DataMemberAttribute]
    public string ValueText { get; set; }
    [IsDbNullable]
    [DataMemberAttribute]
    public DateTime? ValueDateTime { get; set; }
    [IsDbNullable]
    [DataMemberAttribute]
    public int? ValueLong { get; set; }
    [IsDbNullable]
    [DataMemberAttribute]
    public double? ValueDouble { get; set; }
    [IsDbNullable]
    [DataMemberAttribute]
    public bool? ValueBoolean { get; set; }

    /// <summary>
    /// Name is always written, even when null, and each value slot appears only when set. A
    /// parameter with ValueLong 5 and nothing else logs as "Name = &lt;name&gt;; ValueLong = 5; ".
    /// </summary>
    public string LogInfo()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append(String.Format("{0} = {1}; ", nameof(Name), Name));
      if (ValueText != null)
        sb.Append(String.Format("{0} = {1}; ", nameof(ValueText), ValueText));
      if (ValueDateTime.HasValue)
        sb.Append(String.Format("{0} = {1}; ", nameof(ValueDateTime), ValueDateTime.Value));
      if (ValueLong.HasValue)
        sb.Append(String.Format("{0} = {1}; ", nameof(ValueLong), ValueLong));
      if (ValueDouble.HasValue)
        sb.Append(String.Format("{0} = {1}; ", nameof(ValueDouble), ValueDouble));
      if (ValueBoolean.HasValue)
        sb.Append(String.Format("{0} = {1}; ", nameof(ValueBoolean), ValueBoolean));

      return sb.ToString();
    }
  }

  /// <summary>
  /// Every setting here is a reference or nullable type, so an instance can carry any subset of
  /// settings, and LogInfo reports only the ones present.
  /// </summary>
  [Serializable]
  [DataContractAttribute]
  public class WcfServiceParameters
  {
    [DataMemberAttribute]
    public SmtpParameters SmtpParams { get; set; }
    [DataMemberAttribute]
    public AuthenticationParameters AuthenticationParams { get; set; }
    [DataMemberAttribute]
    public DateTime? SystemFileUpdateDate { get; set; }
    [DataMemberAttribute]
    public int? IssuedToolsPastDueTimeLength { get; set; }
    [DataMemberAttribute]
    public DeviceServiceLockoutParameters DeviceServiceParams { get; set; }
    [DataMemberAttribute]
    public string UserDefinedFieldTitleTool01 { get; set; }
    [DataMemberAttribute]
    public string UserDefinedFieldTitleTool02 { get; set; }
    [DataMemberAttribute]
    public bool? MaintenanceDateLockout { get; set; }
    [DataMemberAttribute]
    public string DeviceBanner { get; set; }
    [DataMemberAttribute]
    public int? DeviceBatteryControlShutdownDelaySeconds { get; set; }
    [ExcludeFromUpdateTest]
    [DataMemberAttribute]
    public CardScannerConfig? CardScannerConfig { get; set; }
    [DataMemberAttribute]
    public int? WebServiceCalibrationMapId { get; set; }
    [DataMemberAttribute]
    public int? WebServiceInspectionMapId { get; set; }
    [DataMemberAttribute]
    public int? WebServiceVerificationMapId { get; set; }

    /// <summary>
    /// Sub-objects come first, in the order SMTP, device-service lockout, authentication, which
    /// differs from the declaration order. Their text is appended directly because each one already
    /// ends with "; ".
    /// </summary>
    public string LogInfo()
    {
      StringBuilder sb = new StringBuilder();

      if (SmtpParams != null)
        sb.Append(SmtpParams.LogInfo());
      if (DeviceServiceParams != null)
        sb.Append(DeviceServiceParams.LogInfo());
      if (AuthenticationParams != null)
        sb.Append(AuthenticationParams.LogInfo());
      if (SystemFileUpdateDate.HasValue)
        sb.Append(String.Format("{0} = {1}; ", nameof(SystemFileUpdateDate), SystemFileUpdateDate));
      if (IssuedToolsPastDueTimeLength.HasValue)
        sb.Append(String.Format("{0} = {1}; ", nameof(IssuedToolsPastDueTimeLength), IssuedToolsPastDueTimeLength));
      if (UserDefinedFieldTitleTool01 != null)
        sb.Append(String.Format("{0} = {1}; ", nameof(UserDefinedFieldTitleTool01), UserDefinedFieldTitleTool01));
      if (UserDefinedFieldTitleTool02 != null)
        sb.Append(String.Format("{0} = {1}; ", nameof(UserDefinedFieldTitleTool02), UserDefinedFieldTitleTool02));
      if (MaintenanceDateLockout.HasValue)
        sb.Append(String.Format("{0} = {1}; ", nameof(MaintenanceDateLockout), MaintenanceDateLockout));
      // Only the banner's length is logged, not its text.
      if (DeviceBanner != null)
        sb.Append(String.Format("{0} length {1}; ", nameof(DeviceBanner), DeviceBanner.Length));
      if (DeviceBatteryControlShutdownDelaySeconds.HasValue)
        sb.Append(String.Format("{0} = {1}; ", nameof(DeviceBatteryControlShutdownDelaySeconds), DeviceBatteryControlShutdownDelaySeconds));
      // CardScannerConfig is a nullable value type, so HasValue decides whether it is included,
      // and the value prints through its own ToString.
      if (CardScannerConfig.HasValue)
        sb.Append(String.Format("{0} = {1}; ", nameof(CardScannerConfig), CardScannerConfig));
      if (WebServiceCalibrationMapId.HasValue)
        sb.Append(String.Format("{0} = {1}; ", nameof(WebServiceCalibrationMapId), WebServiceCalibrationMapId));
      if (WebServiceInspectionMapId.HasValue)
        sb.Append(String.Format("{0} = {1}; ", nameof(WebServiceInspectionMapId), WebServiceInspectionMapId));
      if (WebServiceVerificationMapId.HasValue)
        sb.Append(String.Format("{0} = {1}; ", nameof(WebServiceVerificationMapId), WebServiceVerificationMapId));

      return sb.ToString();
    }
  }

  /// <summary>
  /// Every setter follows one pattern: compare with the backing field, store the value, then call
  /// OnPropertyChanged with the property's name as a string literal. That literal must be kept
  /// equal to the property name when renaming.
  /// </summary>
  [Serializable]
  [DataContractAttribute]
  public class SmtpParameters : NotifyPropertyChangedBase
  {
    private bool mEnable;
    [ExcludeFromUpdateTest]
    [DataMemberAttribute]
    public bool Enable
    {
      get
      {
        return mEnable;
      }
      set
      {
        // Assigning the current value raises no notification, so listeners see only real changes.
        if (value != mEnable)
        {
          mEnable = value;
          OnPropertyChanged("Enable");
        }
      }
    }

    private string mHostName;
    [DataMemberAttribute]
    public string HostName
    {
      get
      {
        return mHostName;
      }
      set
      {
        // String != compares contents, so assigning an equal string that was built elsewhere also
        // raises nothing.
        if (value != mHostName)
        {
          mHostName = value;
          OnPropertyChanged("HostName");
        }
      }
    }

    private int mHostPort;
    [DataMemberAttribute]
    public int HostPort
    {
      get
      {
        return mHostPort;
      }
      set
      {
        if (value != mHostPort)
        {
          mHostPort = value;
          OnPropertyChanged("HostPort");
        }
      }
    }

    private string mFromAddress;
    [DataMemberAttribute]
    public string FromAddress
    {
      get
      {
        return mFromAddress;
      }
      set
      {
        if (value != mFromAddress)
        {
          mFromAddress = value;
          OnPropertyChanged("FromAddress");
        }
      }
    }

    private string mFromName;
    [DataMemberAttribute]
    public string FromName
    {
      get
      {
        return mFromName;
      }
      set
      {
        if (value != mFromName)
        {
          mFromName = value;
          OnPropertyChanged("FromName");
        }
      }
    }

    private bool mUseSsl;
    [DataMemberAttribute]
    public bool UseSsl
    {
      get
      {
        return mUseSsl;
      }
      set
      {
        if (value != mUseSsl)
        {
          mUseSsl = value;
          OnPropertyChanged("UseSsl");
        }
      }
    }

    private string mUserName;
    [DataMemberAttribute]
    public string UserName
    {
      get
      {
        return mUserName;
      }
      set
      {
        if (value != mUserName)
        {
          mUserName = value;
          OnPropertyChanged("UserName");
        }
      }
    }

    /// <summary>
    /// With Enable true, the six connection settings are listed but Enable itself is not. With
    /// Enable false, only "Enable = False; " is written and the rest is hidden.
    /// </summary>
    public string LogInfo()
    {
      StringBuilder sb = new StringBuilder();
      if (Enable)
      {
        sb.Append(String.Format("{0} = {1}; ", nameof(HostName), HostName));
        sb.Append(String.Format("{0} = {1}; ", nameof(HostPort), HostPort));
        sb.Append(String.Format("{0} = {1}; ", nameof(FromAddress), FromAddress));
        sb.Append(String.Format("{0} = {1}; ", nameof(UseSsl), UseSsl));
        sb.Append(String.Format("{0} = {1}; ", nameof(FromName), FromName));
        sb.Append(String.Format("{0} = {1}; ", nameof(UserName), UserName));
      }
      else
      {
        sb.Append(String.Format("{0} = {1}; ", nameof(Enable), Enable));
      }
      return sb.ToString();
    }
  }

  /// <summary>
  /// Lockout settings for device service access. LogInfo reports whether Access is set, but never
  /// its text.
  /// </summary>
  [Serializable]
  [DataContractAttribute]
  public class DeviceServiceLockoutParameters
  {
    [DataMemberAttribute]
    public string Access { get; set; }
    [DataMemberAttribute]
    public bool Enabled { get; set; }
    [DataMemberAttribute]
    public int AllowedAttempts { get; set; }
    [DataMemberAttribute]
    public int LockoutDuration { get; set; }

    public string LogInfo()
    {
      StringBuilder sb = new StringBuilder();

      // Both null and empty Access count as empty here.
      if (string.IsNullOrEmpty(Access))
      {
        sb.Append("(Access is empty); ");
      }
      else
      {
        sb.Append("(Access has value); ");
      }

      // These three are always written, even when Enabled is false.
      sb.Append(String.Format("{0} = {1}; ", nameof(Enabled), Enabled));
      sb.Append(String.Format("{0} = {1}; ", nameof(AllowedAttempts), AllowedAttempts));
      sb.Append(String.Format("{0} = {1}; ", nameof(LockoutDuration), LockoutDuration));

      return sb.ToString();
    }
  }

  /// <summary>
  /// Authentication mode, allowed user domains and employee identity fields. LogInfo never writes
  /// Login.
  /// </summary>
  [Serializable]
  [DataContractAttribute]
  public class AuthenticationParameters
  {
    [DataMemberAttribute]
    public AuthenticationMode Mode { get; set; }
    [DataMemberAttribute]
    public string[] UserDomains { get; set; }
    [DataMemberAttribute]
    [ExcludeFromMatchTest]
    public int? EmployeeId { get; set; }
    [DataMemberAttribute]
    [ExcludeFromMatchTest]
    public string EmployeeUserName { get; set; }
    [DataMemberAttribute]
    [ExcludeFromMatchTest]
    public string Login { get; set; }
    [DataMemberAttribute]
    [ExcludeFromMatchTest]
    public bool BypassLoginCheck { get; set; }

    public string LogInfo()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append("Mode: " + Mode.ToString() + "; ");
      sb.Append(String.Format("{0} : {1}; ", nameof(BypassLoginCheck), BypassLoginCheck));

      // Domains are joined with commas, so { "a", "b" } logs as "UserDomains: a,b; ". A null array
      // is skipped, while an empty array logs "UserDomains: ; ".
      if (UserDomains != null)
      {
        sb.Append("UserDomains: " + string.Join(",", UserDomains) + "; ");      
      }

      // EmployeeUserName is written only when EmployeeId is set, and it is written even if null,
      // giving "EmployeeUserName: ; ".
      if (EmployeeId != null)
      {
        sb.Append(string.Format("{0}: {1}; ", nameof(EmployeeId), EmployeeId.Value));
        sb.Append("EmployeeUserName: " + EmployeeUserName + "; ");
      }

      return sb.ToString();
    }
  }
}
