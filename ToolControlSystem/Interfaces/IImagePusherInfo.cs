using ToolControlSystem.Wcf;

namespace ToolControlSystem.Interfaces
{
    /// <summary>
    /// Interface for an object that provides the file transfer information for an image.
    /// </summary>
    public interface IImagePusherInfo
    {
        /// <summary>
        /// Gets the file transfer information for the image.
        /// </summary>
        /// <returns>File transfer request describing the image.</returns>
        WcfFileTransferRequest GetImageFileTransferInfo();
    }
}
