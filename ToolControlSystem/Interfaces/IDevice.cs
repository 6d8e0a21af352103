using System.Collections.Generic;
using System.ServiceModel;
using ToolControlSystem.Wcf;


namespace ToolControlSystem.Interfaces
{
    /// <summary>
    /// Defines the methods that can be called on a device
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IDeviceServiceCallback))]
    public interface IDeviceService : IAdminClientService
    {
        /// <summary>
        /// At login from device, logs EventLog
        /// </summary>
        /// <returns>Returns serverId and current login </returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfBasicConnectionInfo Connect(string serialNumber, string softwareVersion);

        /// <summary>
        /// Adds event logs to database.
        /// </summary>
        /// <param name="eventLog">Event logs that need to be reported.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void ReportEventLog(List<WcfEventLog> eventLog);

        /// <summary>
        /// Synchronize device tool part numbers.
        /// </summary>
        /// <param name="devicePartInfo">List of info to use when synchronizing part numbers.</param>
        /// <returns>Valid number info.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        List<WcfDevicePartNumberSyncInfo> SyncDevicePartNumbers(List<WcfDefaultTool> devicePartInfo);

        /// <summary>
        /// Update pocket signatures.
        /// </summary>
        /// <param name="pocketSignatures">List of pocket signatures.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void UpdatePocketSignatures(List<WcfPocketSignature> pocketSignatures);

        /// <summary>
        /// Synchronize device drawer and database.
        /// </summary>
        /// <param name="deviceToolInfo">Device drawer object for database to synchronize with.</param>
        /// <param name="responsibleEmployeeId">Employee Id of the responsible person for the device.</param>
        /// <returns>List of pocket sync data with database's information.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        List<WcfPocketSyncData> SyncDeviceDrawer(WcfDeviceDrawerSyncInfo deviceToolInfo, int responsibleEmployeeId);

        /// <summary>
        /// Synchronize device child location and database.
        /// </summary>
        /// <param name="deviceSubLocationInfo">Device sub location object for database to synchronize with.</param>
        /// <returns>WcfDeviceSubLocationSyncInfo with database's information.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfDeviceSubLocationSyncInfo SyncSubLocations(WcfDeviceSubLocationSyncInfo deviceSubLocationInfo);

        /// <summary>
        /// Called from device when admin client successfully connects
        /// to the Host service.
        /// </summary>
        /// <param name="serialNumber">serial number of device</param>
        /// <param name="versionNumber">Version number of software running on the Device</param>
        /// <param name="credentialType">Integer value of the passport type being used</param>
        /// <param name="credential1">1st credential of the passport</param>
        /// <param name="credential2">2nd credential of the passport.  Currently not used</param>
        /// <returns>Returns the result of the Join Service request</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfDeviceJoinServiceInfo JoinServiceStart(string serialNumber, string versionNumber, int credentialType, string credential1, string credential2);

        /// <summary>
        /// Backups the device parameters
        /// </summary>
        /// <param name="parameters">A list of the device parameters</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void BackupDeviceParameters(List<WcfParameter> parameters);

        /// <summary>
        /// Sends an updated tool to the server.
        /// </summary>
        /// <param name="updates">List containing what's been changed.</param>
        /// <returns>List with updated tool.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        List<WcfToolUpdate> UpdateTools(List<WcfToolUpdate> updates);

        /// <summary>
        /// Abandon tools.
        /// </summary>
        /// <param name="deactivateTools">Whether to deactivate tools or just remove responsibility.</param>
        /// <param name="respEmpId">The ID of the new responsible person.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void AbandonTools(bool deactivateTools, int respEmpId);

        /// <summary>
        /// Report the status of the device battery.
        /// </summary>
        /// <param name="statuses">WcfBattery list containing the status of the battery.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void ReportBatteryStatus(List<WcfBattery> statuses);

        /// <summary>
        /// Add a new default tool
        /// </summary>
        /// <param name="defaultTool">New default tool to add</param>
        /// <returns>New default tool Info</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfDefaultTool AddDefaultTool(WcfDefaultTool defaultTool);

        /// <summary>
        /// Send notification that the file transfer to the device has completed.
        /// </summary>
        /// <param name="request">Completed request object.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void FileTransferComplete(WcfFileTransferRequest request);

        /// <summary>
        /// Reports a completed session.
        /// </summary>
        /// <param name="session">Completed session</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void ReportSession(WcfSession session);

        /// <summary>
        /// Gets the tool information for the requested tool
        /// </summary>
        /// <param name="toolId">Tool Id to Get</param>
        /// <returns>Tool Information</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfToolUpdate GetToolUpdate(int toolId);

        /// <summary>
        /// Notifies the other devices that the MasterTool for the passed tool has had a responsibility change.
        /// </summary>
        /// <param name="toolId">ID of tool that had MasterTool that had a responsibility update.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void ToolResponsibilityUpdateComplete(int toolId);
    }

    /// <summary>
    /// Callback interface sent by the server to a device.
    /// </summary>
    public interface IDeviceServiceCallback : IAdminClientServiceCallback
    {
        /// <summary>
        /// Raised when the work location of one or more tools has been changed.
        /// </summary>
        /// <param name="updates">WcfToolChangeUpdate list containing what's been changed.</param>
        /// <param name="respEmpId">ID of the responsible employee as the result of this update.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnToolChangeUpdate(List<WcfToolChangeUpdate> updates, int respEmpId, EventLogInfo eventLogInfo);

        /// <summary>
        /// Raised when the responsible person of one or more tools has been changed.
        /// </summary>
        /// <param name="update">WcfToolResponsibilityUpdate containing what's been changed.</param>
        /// <param name="respEmpId">ID of the responsible employee as the result of this update.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnToolResponsibilityUpdate(WcfToolResponsibilityUpdate update, int respEmpId);

        /// <summary>
        /// Tells the device to send a file to the server.
        /// </summary>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnFileTransferRequest(WcfFileTransferRequest fileInfo);

        /// <summary>
        /// Tells the device that a seat attendant has logged in.
        /// </summary>
        /// <param name="respEmpId">Employee Id of the seat attendant.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnSeatAttendantLoginRequest(int respEmpId);

        /// <summary>
        /// Tells the device that a seat attendant has logged out.
        /// </summary>
        /// <param name="respEmpId">Employee Id of the seat attendant.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnSeatAttendantLogoutRequest(int respEmpId);

        /// <summary>
        /// Tells the device that a seat session has started.
        /// </summary>
        /// <param name="sessionEmpId">Employee Id of the session.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnSeatSessionStartRequest(EventLogInfo eventInfo, int sessionEmpId);

        /// <summary>
        /// Tells the device that a seat session has completed.
        /// </summary>
        /// <param name="sessionEmpId">Employee Id of the session.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnSeatSessionCompleteRequest(EventLogInfo eventInfo, int sessionEmpId);
    }
}
