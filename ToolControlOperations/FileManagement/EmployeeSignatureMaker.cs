using System;
using System.IO;
using Common;
using ToolControlOperations.FileTransfer;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.FileManagement
{
    public class EmployeeSignatureMaker
    {
        /// <summary>
        /// Stores the signature under the location derived from the request and returns that
        /// request so the caller can send the file.
        /// </summary>
        public static ToolControlSystem.Wcf.WcfFileTransferRequest Save(string sigString, string serialNumber, int sessionId)
        {
            var request = new ToolControlSystem.Wcf.WcfFileTransferRequest
            {
                Type = FileTypes.EmployeeSignature,       /* This definition identifies the complete File Transfer Transaction */
                TypeIndex = sessionId,        /* This definition identifies the EmployeeSignatureMessage included in the File Transfer Transaction */
                SerialNumber = serialNumber
            };

            var destinationLocator = new FileTypesLocator(request);
            // The directory is created before saving because the save writes to a full path inside
            // it.
            destinationLocator.CreateDirectoryIfDoesNotExist();

            // Actual save
            KeyManager.Save(sigString, destinationLocator.FullPath);

            return request;
        }
    }
}
