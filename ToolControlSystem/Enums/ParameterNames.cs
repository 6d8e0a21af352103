namespace ToolControlSystem.Enums
{
    /// <summary>
    /// Names of parameters a device stores; WcfParameter keeps the member's name as the parameter
    /// name. No parameter is named yet.
    /// </summary>
    public enum ParameterNamesDevice
    {
    }

    /// <summary>
    /// Names of parameters the service stores; WcfParameter keeps the member's name as the
    /// parameter name. No parameter is named yet.
    /// </summary>
    public enum ParameterNamesService
    {
    }
}
