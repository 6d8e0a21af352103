namespace ToolControlSystem.Interfaces
{
    /// <summary>
    /// Interface that defines the functionality for an object that sends email messages.
    /// </summary>
    public interface IEmailSupport
    {
        /// <summary>
        /// Sends an email message to group of email addresses.
        /// </summary>
        /// <param name="subject">Subject of email message.</param>
        /// <param name="body">Body of email message.</param>
        /// <param name="addresses">Email addresses to send email message to.</param>
        void SendEmail(string subject, string body, string[] addresses);

        /// <summary>
        /// Sends an email message with a file attachment to a group of email addresses.
        /// </summary>
        /// <param name="subject">Subject of email message.</param>
        /// <param name="body">Body of email message.</param>
        /// <param name="emailAddresses">Email addresses to send email message to.</param>
        /// <param name="attachmentFileName">File attachment for email message</param>
        /// <param name="deleteAttachment">Setting that determines whether the file attachment will be deleted after it is sent.</param>
        void SendEmail(string subject, string body, string[] emailAddresses, string attachmentFileName, bool deleteAttachment, bool inline);

        /// <summary>
        /// Disposes the SmtpClient.
        /// </summary>
        void Dispose();
    }
}
