using System.IO;
using System.ServiceModel;
using ToolControlSystem.Wcf;

namespace ToolControlSystem.Interfaces
{
    /// <summary>
    /// Defines the methods responsible for transferring files.
    /// </summary>
    [ServiceContract]
    public interface IFileStreamService
    {
        /// <summary>
        /// Sends from the server when the file is pulled from the server.
        /// </summary>
        /// <param name="info">Info on the file being transferred.</param>
        /// <returns>The file as a Stream</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        Stream PullFile(WcfFileTransferRequest info);

        /// <summary>
        /// Sends from the server when the file is pushed by the server.
        /// Data size is huge and is being sent as a stream.
        /// </summary>
        /// <param name="data">File with data.</param>
        [OperationContract, FaultContract(typeof(CustomFault))]
        void PushFile(Stream data);

        /// <summary>
        /// Stream the database file to the client admin application
        /// </summary>
        /// <param name="request">The details of the sync including the type of data, the location id and username for validation</param>
        /// <returns>The stream of the file</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        Stream DbStream(WcfDbStreamRequest request);

        /// <summary>
        /// Gets the data for a section report from the given information.
        /// </summary>
        /// <param name="request">A class containing the information about what the section report consists of.</param>
        /// <returns>The stream containing the requested data.</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        Stream PullSectionReportData(WcfReportRequestData request);

        /// <summary>
        /// Sends the contents of the admin client update zip file.
        /// </summary>
        /// <returns>The file as a stream</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        Stream DownloadAdminUpdate();

        /// <summary>
        /// Sends the contents of the device update zip file.
        /// </summary>
        /// <returns>The file as a stream</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        Stream DownloadDeviceUpdate();

        /// <summary>
        /// Sends the contents of the tool crib update zip file.
        /// </summary>
        /// <returns>The file as a stream</returns>
        [OperationContract, FaultContract(typeof(CustomFault))]
        Stream DownloadToolCribUpdate();
    }
}
