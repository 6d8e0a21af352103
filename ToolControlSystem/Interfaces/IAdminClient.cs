using System.Collections.Generic;
using System.ServiceModel;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlSystem.Interfaces
{
    /// <summary>
    /// Every method may fail with a CustomFault, which WCF carries to the caller as a typed fault
    /// rather than a generic exception. Because a callback contract is declared, clients must
    /// connect over a duplex binding, so the server can push change notices back on the same
    /// channel. The callback methods below are the only way clients learn of changes made by other
    /// clients.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IAdminClientServiceCallback))]
    public interface IAdminClientService
    {
        /// <summary>
        /// At login from admin UI
        /// </summary>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfAdminConnectionInfo AdminConnect(string id, string softwareVersion);

        /// <summary>
        /// At login from admin UI
        /// </summary>
        [OperationContract, FaultContract(typeof(CustomFault))]
        AuthenticationResult AdminLogIn(string userName, string password, string newPassword);

        /// <summary>
        /// At logout from admin UI
        /// </summary>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void AdminLogOut();

        /// <summary>
        /// Get session information for a given session ID
        /// </summary>
        /// <param name="locationID">Location ID for the session</param>
        /// <param name="sessionID">ID of the session to retrieve</param>
        /// <returns>Completed session with specified ID</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfSession GetSessionInfo(int locationID, int sessionID);

        /// <summary>
        /// Get ROI information for a given ROI ID
        /// </summary>
        /// <param name="roiID">ID of the ROI to retrieve</param>
        /// <returns>ROI with specified ID</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfRoi GetRoiInfo(int roiID);

        /// <summary>
        /// Send server data for attendant login at seat.
        /// </summary>
        /// <param name="deviceLocationId">Location ID of calling device</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void SeatAttendantLoginRequest(int deviceLocationId);

        /// <summary>
        /// Send server data for attendant logout at seat.
        /// </summary>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void SeatAttendantLogoutRequest();

        /// <summary>
        /// Send server data for a session started at seat.
        /// </summary>
        /// <param name="sessionEmpId">Employee Id of the session</param>
        /// <param name="workLocation">Work Location in which session started</param>
        /// <param name="workLocationParentId">ParentId of session work location</param>
        /// <param name="locationGeneric">Generic location where session was started</param>
        /// <param name="workOrder">Work order of session</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void SeatSessionStartRequest(int sessionEmpId, WcfLocation workLocation, int? workLocationParentId, WcfLocationGeneric locationGeneric, string workOrder);

        /// <summary>
        /// Send server data for a session completed at seat.
        /// </summary>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void SeatSessionCompleteRequest(string sigString);

        /// <summary>
        /// Sends updated Audit Type data to the server.
        /// </summary>
        /// <returns>If the valid flag is true, Audit Type Data from a successful update.
        /// If not, the reason for the failure is in the error string.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfAuditTypeUpdate AuditTypeUpdate(WcfAuditTypeUpdate update);

        /// <summary>
        /// Updates a certification.
        /// </summary>
        /// <param name="update">Updated certification</param>
        /// <returns>Updated certification</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfCertification CertificationUpdate(WcfCertification update);

        /// <summary>
        /// Sends an updated default tool to the server.
        /// </summary>
        /// <param name="update">Data representing what has been changed.</param>
        /// <returns>Returns the updated DefaultTool.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfDefaultTool DefaultToolUpdate(WcfDefaultTool update);

        /// <summary>
        /// Updates a device.
        /// </summary>
        /// <param name="update">Updated device</param>
        /// <returns>Updated device</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfDeviceUpdate DeviceUpdate(WcfDeviceUpdate update);

        /// <summary>
        /// Updates a list of employees in the database.
        /// </summary>
        /// <param name="updates">Employees with updated values</param>
        /// <returns>Updated employees</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        List<WcfEmployeeUpdate> EmployeeUpdates(List<WcfEmployeeUpdate> updates);

        /// <summary>
        /// Asks the server for a file on a specific device.
        /// </summary>
        /// <param name="request">WcfFileTransferRequest containing the character/employee ID, file name, file type.</param>
        /// <param name="deviceLocationId">Device's location ID.</param>
        /// <returns>A completed WcfFileTransferRequest instance.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfFileTransferRequest DeviceFileTransferRequest(WcfFileTransferRequest request, int deviceLocationId);

        /// <summary>
        /// Updates a group
        /// </summary>
        /// <param name="update">WcfGroupUpdate to update.</param>
        /// <returns>Updated WcfGroupUpdate.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfGroupUpdate GroupUpdate(WcfGroupUpdate update);

        /// <summary>
        /// Updates a Local File Server.
        /// </summary>
        /// <param name="update">WcfLocalFileServer to update.</param>
        /// <returns>Updated WcfLocalFileServer.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfLocalFileServer LocalFileServerUpdate(WcfLocalFileServer update);

        /// <summary>
        /// Sends updated generic location data to the server.
        /// </summary>
        /// <param name="update">Location generic to be updated.</param>
        /// <returns>Same as parameter</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfLocationGeneric LocationGenericUpdate(WcfLocationGeneric update);

        /// <summary>
        /// Sends an updated location to the server.
        /// </summary>
        /// <param name="update">Data representing what has been changed.</param>
        /// <returns>A message detailing the results of the update.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfLocationUpdate LocationUpdate(WcfLocationUpdate update);

        /// <summary>
        /// Updates a maintenance type.
        /// </summary>
        /// <param name="update">New information for maintenance type.</param>
        /// <returns>Updated maintenance type.</returns>

        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfMaintenanceType MaintenanceTypeUpdate(WcfMaintenanceType update);

        /// <summary>
        /// Updates a master tool
        /// </summary>
        /// <param name="update">WcfMasterToolUpdate to update.</param>
        /// <returns>Updated WcfMasterToolUpdate.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfMasterToolUpdate MasterToolUpdate(WcfMasterToolUpdate update);

        /// <summary>
        /// Updates a notification.
        /// </summary>
        /// <param name="update">New information for notification.</param>
        /// <returns>Updated notification.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfNotificationUpdate NotificationUpdate(WcfNotificationUpdate update);

        /// <summary>
        /// Updates service parameter.
        /// </summary>
        /// <param name="update">New information for service parameter.</param>
        /// <param name="smtpPassword">SMTP password to use, if not supplied, existing password is used</param>
        /// <returns>Updated service parameter.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfServiceParameters ParametersUpdate(WcfServiceParameters update, string smtpPassword);

        /// <summary>
        /// Updates profile
        /// </summary>
        /// <param name="update">WcfProfile update</param>
        /// <returns>Updated profile</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfProfile ProfileUpdate(WcfProfile update);

        /// <summary>
        /// Updates profile granting
        /// </summary>
        /// <param name="update">WcfProfile granting update</param>
        /// <returns>Updated profile granting</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfProfilesGrantingUpdate ProfilesGrantingUpdate(WcfProfilesGrantingUpdate update);

        /// <summary>
        /// Updates report
        /// </summary>
        /// <param name="update">WcfReport update</param>
        /// <returns>Updated report</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfReport ReportUpdate(WcfReport update);

        /// <summary>
        /// Updates scheduled report
        /// </summary>
        /// <param name="update">WcfScheduledReport update</param>
        /// <returns>Updated scheduled report</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfScheduledReport ScheduledReportUpdate(WcfScheduledReport update);

        /// <summary>
        /// Updates a Shift
        /// </summary>
        /// <param name="update">WcfShift to update.</param>
        /// <returns>Updated WcfShift.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfShift ShiftUpdate(WcfShift update);

        /// <summary>
        /// Updates a status type.
        /// </summary>
        /// <param name="update">New information for status type.</param>
        /// <returns>Updated status type.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfStatusType StatusTypeUpdate(WcfStatusType update);

        /// <summary>
        /// Updates a template.
        /// </summary>
        /// <param name="update">WcfTemplateUpdate to update.</param>
        /// <returns>Updated WcfTemplateUpdate.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfTemplateUpdate TemplateUpdate(WcfTemplateUpdate update);

        /// <summary>
        /// Sends updated tool change to the server.
        /// </summary>
        /// <param name="updates">List containing what's been changed.</param>
        /// <param name="deviceLocationId">Location ID of device requesting the tool change update</param>
        /// <returns>List of WcfToolChangeUpdate that were changed.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        List<WcfToolChangeUpdate> ToolChangeUpdate(List<WcfToolChangeUpdate> updates, int deviceLocationId);

        /// <summary>
        /// Sends updated tool responsibility to the server.
        /// </summary>
        /// <param name="update">WcfToolResponsibilityUpdate object containing what's been changed.</param>
        /// <param name="deviceLocationId">Location ID of device requesting tool responsibility update</param>
        /// <returns>WcfToolResponsibilityUpdate object reflecting update from server.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfToolResponsibilityUpdate ToolResponsibilityUpdate(WcfToolResponsibilityUpdate update, int deviceLocationId);

        /// <summary>
        /// Updates a unit.
        /// </summary>
        /// <param name="update">Unit to update.</param>
        /// <returns>Updated unit.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfUnit UnitUpdate(WcfUnit update);

        /// <summary>
        /// Updates a verification.
        /// </summary>
        /// <param name="update">Updated verification</param>
        /// <returns>Updated verification</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        WcfVerificationUpdate VerificationUpdate(WcfVerificationUpdate update);
    }

    ///<summary>
    /// Callback interface sent by the server. Fires the corresponding event.
    /// </summary>
    public interface IAdminClientServiceCallback
    {
        /// <summary>
        /// Updates event for the client application.
        /// </summary>
        /// <param name="update">Employee update</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnEmployeeUpdated(WcfEmployeeUpdate update);

        /// <summary>
        /// Raised when a group is updated.
        /// </summary>
        /// <param name="update">WcfGroupUpdate that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnGroupUpdated(WcfGroupUpdate update);

        /// <summary>
        /// Raised when a notification reports a new event.
        /// </summary>
        /// <param name="update">WcfNotificationUpdate that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnNotificationsUpdated(WcfNotificationUpdate update);

        /// <summary>
        /// Raised when a location is updated.
        /// </summary>
        /// <param name="update">WcfLocationUpdate that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnLocationUpdated(WcfLocationUpdate update);

        /// <summary>
        /// Raised when a master tool is updated.
        /// </summary>
        /// <param name="update">WcfMasterToolUpdate that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnMasterToolUpdated(WcfMasterToolUpdate update);

        /// <summary>
        /// Raised when a tool is updated.
        /// </summary>
        /// <param name="update">WcfToolUpdate that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnToolUpdated(WcfToolUpdate update);

        /// <summary>
        /// Raised when a verification is updated.
        /// </summary>
        /// <param name="update">WcfVerificationUpdate that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnVerificationUpdated(WcfVerificationUpdate update);

        /// <summary>
        /// Raised when a location generic is updated.
        /// </summary>
        /// <param name="update">WcfLocationGeneric that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnLocationGenericUpdate(WcfLocationGeneric update);

        /// <summary>
        /// Raised when a template is updated.
        /// </summary>
        /// <param name="update">WcfTemplateUpdate that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnLocationTemplateUpdated(WcfTemplateUpdate update);

        /// <summary>
        /// Raised when a status type is updated.
        /// </summary>
        /// <param name="update">WcfStatusType that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnStatusTypeUpdated(WcfStatusType update);

        /// <summary>
        /// Raised when a unit is updated.
        /// </summary>
        /// <param name="update">WcfUnit that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnUnitUpdated(WcfUnit update);

        /// <summary>
        /// Raised when a maintenance type is updated.
        /// </summary>
        /// <param name="update">WcfMaintenanceType that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnMaintenanceTypeUpdated(WcfMaintenanceType update);

        /// <summary>
        /// Raised when a certification is updated.
        /// </summary>
        /// <param name="update">WcfCertification that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnCertificationUpdated(WcfCertification update);

        /// <summary>
        /// Raised when a Local File Server is updated.
        /// </summary>
        /// <param name="update">WcfLocalFileServer that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnLocalFileServerUpdated(WcfLocalFileServer update);

        /// <summary>
        /// Raised when an Admin Client updates a shift.
        /// </summary>
        /// <param name="update">WcfShift that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnShiftUpdated(WcfShift update);

        /// <summary>
        /// Raised when a profile is updated.
        /// </summary>
        /// <param name="update">WcfProfile that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnProfileUpdated(WcfProfile update);

        /// <summary>
        /// Raised when a profile granting is updated.
        /// </summary>
        /// <param name="update">WcfProfilesGrantingUpdate that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnProfilesGrantingUpdated(WcfProfilesGrantingUpdate update);

        /// <summary>
        /// Raised when service parameters are updated.
        /// </summary>
        /// <param name="update">WcfServiceParameters that has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnParametersUpdated(WcfServiceParameters update);

        /// <summary>
        /// Raised when scheduled report is updated.
        /// </summary>
        /// <param name="update">WcfScheduledReport that has been changed</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnScheduledReportsUpdated(WcfScheduledReport update);

        /// <summary>
        /// Raised when a mobile device is updated.
        /// </summary>
        /// <param name="update">Updated device</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnDeviceUpdated(WcfDeviceUpdate update);

        /// <summary>
        /// Raised when event logs are updated.
        /// </summary>
        /// <param name="updateArray">Array of WcfEventLogs</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnEventLogsUpdated(WcfEventLog[] updateArray);

        /// <summary>
        /// Raised when location's secondary contact is updated.
        /// </summary>
        /// <param name="update">New location's id and new contact's id</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnLocationContactUpdated(WcfIdRelation update);

        /// <summary>
        /// Raised when a device file transfer is completed
        /// </summary>
        /// <param name="fileInfo">Completed file transfer request</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnFileTransferComplete(WcfFileTransferRequest fileInfo);

        /// <summary>
        /// Updates a report
        /// </summary>
        /// <param name="update">Data representing what has been changed.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnReportUpdated(WcfReport update);

        /// <summary>
        /// Raised when default tool is updated.
        /// </summary>
        /// <param name="update">WcfDefaultTool that has been changed</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnDefaultToolUpdated(WcfDefaultTool update);

        /// <summary>
        /// Raised when device drawer's sync time is updated.
        /// </summary>
        /// <param name="update">Updated device drawer sync time</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnDeviceDrawerSyncUpdated(WcfDeviceDrawerSyncInfo update);

        /// <summary>
        /// Raised when the location tree has been updated
        /// </summary>
        /// <param name="update">Updated location tree</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnLocationTreeUpdated(WcfLocationClosure[] update);

        /// <summary>
        /// Raised when an audit type has been updated.
        /// </summary>
        /// <param name="update">Updated audit type.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnAuditTypeUpdated(WcfAuditTypeUpdate update);

        /// <summary>
        /// Raised when the responsibility update for a tool is complete.
        /// </summary>
        /// <param name="toolId">ID of the tool whose responsibility update is complete.
        /// Used by the ToolCrib to determine if responsibility updates came from it or another device.</param>
        /// <param name="deviceLocationId">ID of the Device that initiated the update.
        /// Used by the ToolCrib to determine if the update came from it.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void OnToolResponsibilityUpdateComplete(int toolId, int deviceLocationId);
    }
}
