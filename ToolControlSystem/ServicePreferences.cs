/*
 * Holds the service's connection, database and endpoint settings as a serializable object that
 * raises property-change notifications. Each setter with a backing field compares the new value
 * with the stored one and calls OnPropertyChanged only when they differ, so assigning the same
 * value twice notifies once. FileServerPath also stores blank input as null. DatabasePassword is
 * an auto-property, so changing it raises no notification. LogInfo writes most settings as name =
 * value lines, leaving out all three password properties.
 */
using System;
using System.Text;
using Common;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;
using ToolControlSystem.LocalizedText;

namespace ToolControlSystem
{
    /// <summary>
    /// Serializable covers every field, including the password fields, whether or not LogInfo
    /// prints them.
    /// </summary>
    [Serializable()]
    public class ServicePreferences : NotifyPropertyChangedBase, ILoggable
    {
        private string? mWindowsServiceName;

        private string? mDatabaseServer;
        private string? mDatabaseName;

        private bool mDatabaseUseWindowsAuthentication;

        private string? mDatabaseUser;

        /// <summary>
        /// Backs DatabasePassword_V9_0_5_X; the plain DatabasePassword property does not use a
        /// field declared here.
        /// </summary>
        private string? mDatabasePassword_V9_0_5_X;

        private string mServiceName;

        // Db user and password for the admin database user
        private string? mAdminDatabaseUser;
        private string? mAdminDatabasePassword;

        private string? mFileServerPath;

        private bool mIsServiceModelOverriddenByConfigFiles;

        /// <summary>
        /// TCP is the only endpoint enabled by default; HTTPS, web and legacy web start as false,
        /// and every port starts at 0 until set.
        /// </summary>
        private bool mIsTcpServiceEnabled = true;
        /// <summary>
        /// ServicePort and ServiceStreamingPort are separate values, and LogInfo prints both on the
        /// TCP line.
        /// </summary>
        private int mServicePort;
        private int mServiceStreamingPort;

        private bool mIsHttpsServiceEnabled = false;
        private int mServiceHttpsPort;

        private bool mIsWebServiceEnabled = false;
        private int mWebServicePort;

        private bool mIsLegacyWebServiceEnabled = false;
        private int mLegacyWebServicePort;
        private int mLegacyWebServiceMetaDataPort;

        private bool mUseServiceForDbCalls = false;
        /// <summary>
        /// Backs the UseServiceAsTimeServer property.
        /// </summary>
        private bool mUserServiceAsTimeServer = false;

        public string? WindowsServiceName
        {
            get => mWindowsServiceName;
            set
            {
                // Ordinal string comparison, so re-assigning the current value, including null to
                // null, does not notify listeners.
                if (value != mWindowsServiceName)
                {
                    mWindowsServiceName = value;
                    OnPropertyChanged(nameof(WindowsServiceName));
                }
            }
        }

        public string? DatabaseServer
        {
            get => mDatabaseServer;
            set
            {
                if (value != mDatabaseServer)
                {
                    mDatabaseServer = value;
                    OnPropertyChanged(nameof(DatabaseServer));
                }
            }
        }

        public string DatabaseName
        {
            get => mDatabaseName;
            set
            {
                if (value != mDatabaseName)
                {
                    mDatabaseName = value;
                    OnPropertyChanged(nameof(DatabaseName));
                }
            }
        }

        /// <summary>
        /// Stored independently of DatabaseUser and DatabasePassword; turning this on does not
        /// clear the stored credentials.
        /// </summary>
        public bool DatabaseUseWindowsAuthentication
        {
            get => mDatabaseUseWindowsAuthentication;
            set
            {
                if (value != mDatabaseUseWindowsAuthentication)
                {
                    mDatabaseUseWindowsAuthentication = value;
                    OnPropertyChanged(nameof(DatabaseUseWindowsAuthentication));
                }
            }
        }

        public string? DatabaseUser
        {
            get => mDatabaseUser;
            set
            {
                if (value != mDatabaseUser)
                {
                    mDatabaseUser = value;
                    // Notifies with a literal name rather than nameof, so the string has to be
                    // changed by hand if the property is renamed, or listeners keyed on the name
                    // stop matching.
                    OnPropertyChanged("DatabaseUser");
                }
            }
        }

        // YES, this property is correct - There is no backing field
        public string? DatabasePassword { get; set; }

        /// <summary>
        /// Change-notified like the others and backed by its own field; like DatabasePassword, it
        /// never appears in LogInfo.
        /// </summary>
        public string? DatabasePassword_V9_0_5_X
        {
            get => mDatabasePassword_V9_0_5_X;
            set
            {
                if (value != mDatabasePassword_V9_0_5_X)
                {
                    mDatabasePassword_V9_0_5_X = value;
                    OnPropertyChanged("DatabasePassword_V9_0_5_X");
                }
            }
        }

        public string ServiceName
        {
            get => mServiceName;
            set
            {
                if (value != mServiceName)
                {
                    mServiceName = value;
                    OnPropertyChanged(nameof(ServiceName));
                }
            }
        }

        public string? AdminDatabaseUser
        {
            get => mAdminDatabaseUser;
            set
            {
                if (value != mAdminDatabaseUser)
                {
                    mAdminDatabaseUser = value;

                    // Literal property name again, with the same renaming rule as DatabaseUser.
                    OnPropertyChanged("AdminDatabaseUser");
                }
            }
        }

        public string? AdminDatabasePassword
        {
            get => mAdminDatabasePassword;
            set
            {
                if (value != mAdminDatabasePassword)
                {
                    mAdminDatabasePassword = value;
                    // Left out of LogInfo, unlike AdminDatabaseUser.
                    OnPropertyChanged("AdminDatabasePassword");
                }
            }
        }

        public string? FileServerPath
        {
            get => mFileServerPath;
            set
            {
                if (mFileServerPath != value)
                {
                    // Empty or whitespace-only input is stored as null, so readers only need to
                    // test for null; a non-blank path is stored unchanged.
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        mFileServerPath = null;
                    }
                    else
                    {
                        mFileServerPath = value;
                    }

                    // Literal name, so it must be kept in step with the property name.
                    OnPropertyChanged("FileServerPath");
                }
            }
        }

        public bool IsServiceModelOverriddenByConfigFiles
        {
            get => mIsServiceModelOverriddenByConfigFiles;
            set
            {
                if (value != mIsServiceModelOverriddenByConfigFiles)
                {
                    mIsServiceModelOverriddenByConfigFiles = value;
                    OnPropertyChanged(nameof(IsServiceModelOverriddenByConfigFiles));
                }
            }
        }

        public bool IsTcpServiceEnabled
        {
            get => mIsTcpServiceEnabled;
            set
            {
                if (value != mIsTcpServiceEnabled)
                {
                    mIsTcpServiceEnabled = value;
                    OnPropertyChanged(nameof(IsTcpServiceEnabled));
                }
            }
        }

        public int ServicePort
        {
            get => mServicePort;
            set
            {
                // No range check: any int, including 0 or a negative number, is stored and
                // announced.
                if (mServicePort != value)
                {
                    mServicePort = value;
                    OnPropertyChanged(nameof(ServicePort));
                }
            }
        }

        public int ServiceStreamingPort
        {
            get => mServiceStreamingPort;
            set
            {
                if (mServiceStreamingPort != value)
                {
                    mServiceStreamingPort = value;
                    OnPropertyChanged(nameof(ServiceStreamingPort));
                }
            }
        }

        public bool IsHttpsServiceEnabled
        {
            get => mIsHttpsServiceEnabled;
            set
            {
                if (value != mIsHttpsServiceEnabled)
                {
                    mIsHttpsServiceEnabled = value;
                    OnPropertyChanged(nameof(IsHttpsServiceEnabled));
                }
            }
        }

        public int ServiceHttpsPort
        {
            get => mServiceHttpsPort;
            set
            {
                if (mServiceHttpsPort != value)
                {
                    mServiceHttpsPort = value;
                    OnPropertyChanged(nameof(ServiceHttpsPort));
                }
            }
        }

        public bool IsWebServiceEnabled
        {
            get => mIsWebServiceEnabled;
            set
            {
                if (value != mIsWebServiceEnabled)
                {
                    mIsWebServiceEnabled = value;
                    OnPropertyChanged(nameof(IsWebServiceEnabled));
                }
            }
        }

        /// <summary>
        /// Stored without regard to IsWebServiceEnabled; ports and enable flags are set
        /// independently.
        /// </summary>
        public int WebServicePort
        {
            get => mWebServicePort;
            set
            {
                if (value != mWebServicePort)
                {
                    mWebServicePort = value;
                    OnPropertyChanged(nameof(WebServicePort));
                }
            }
        }
        public bool IsLegacyWebServiceEnabled
        {
            get => mIsLegacyWebServiceEnabled;
            set
            {
                if (value != mIsLegacyWebServiceEnabled)
                {
                    mIsLegacyWebServiceEnabled = value;
                    OnPropertyChanged(nameof(IsLegacyWebServiceEnabled));
                }
            }
        }

        public int LegacyWebServicePort
        {
            get => mLegacyWebServicePort;
            set
            {
                if (value != mLegacyWebServicePort)
                {
                    mLegacyWebServicePort = value;
                    OnPropertyChanged(nameof(LegacyWebServicePort));
                }
            }
        }

        /// <summary>
        /// Separate from LegacyWebServicePort; nothing here stops the two from holding the same
        /// number.
        /// </summary>
        public int LegacyWebServiceMetaDataPort
        {
            get => mLegacyWebServiceMetaDataPort;
            set
            {
                if (value != mLegacyWebServiceMetaDataPort)
                {
                    mLegacyWebServiceMetaDataPort = value;
                    OnPropertyChanged(nameof(LegacyWebServiceMetaDataPort));
                }
            }
        }

        public bool UseServiceForDbCalls
        {
            get => mUseServiceForDbCalls;
            set
            {
                if (value != mUseServiceForDbCalls)
                {
                    mUseServiceForDbCalls = value;
                    OnPropertyChanged(nameof(UseServiceForDbCalls));
                }
            }
        }

        public bool UseServiceAsTimeServer
        {
            // The field name differs from the property name, so a search for either one must cover
            // both.
            get => mUserServiceAsTimeServer;
            set
            {
                if (value != mUserServiceAsTimeServer)
                {
                    mUserServiceAsTimeServer = value;
                    OnPropertyChanged(nameof(UseServiceAsTimeServer));
                }
            }
        }
        
        public string LogInfo()
        {
            // One line per group of related settings. Values are interpolated as they are, so a
            // null string shows as nothing after the equals sign.
            StringBuilder info = new StringBuilder();
            info.AppendLine($"ServicePreferences");
           // ServiceName and FileServerPath use literal labels and the rest use nameof, so only
           // the nameof labels follow a rename.
           info.AppendLine($"ServiceName = {ServiceName}; WindowsServiceName = {WindowsServiceName}; ");
           info.AppendLine($"{nameof(IsServiceModelOverriddenByConfigFiles)} = {IsServiceModelOverriddenByConfigFiles}; ");
           info.AppendLine($"{nameof(IsTcpServiceEnabled)} = {IsTcpServiceEnabled}; {nameof(ServicePort)} = {ServicePort}; {nameof(ServiceStreamingPort)} = {ServiceStreamingPort}; ");
           info.AppendLine($"{nameof(IsHttpsServiceEnabled)} = {IsHttpsServiceEnabled}; {nameof(ServiceHttpsPort)} = {ServiceHttpsPort}; ");
           // DatabaseUser is logged, but neither database password is, and the admin password is
           // not logged on the next line either.
           info.AppendLine($"{nameof(DatabaseServer)} = {DatabaseServer}; {nameof(DatabaseName)} = {DatabaseName}; {nameof(DatabaseUser)} = {DatabaseUser}; {nameof(DatabaseUseWindowsAuthentication)} = {DatabaseUseWindowsAuthentication}; ");
           info.AppendLine($"{nameof(UseServiceForDbCalls)} = {UseServiceForDbCalls}; {nameof(AdminDatabaseUser)} = {AdminDatabaseUser}; ");
           info.AppendLine($"FileServerPath = {FileServerPath}; ");
           info.AppendLine($"{nameof(IsWebServiceEnabled)} = {IsWebServiceEnabled}; {nameof(WebServicePort)} = {WebServicePort}; ");
           info.AppendLine($"{nameof(IsLegacyWebServiceEnabled)} = {IsLegacyWebServiceEnabled}; {nameof(LegacyWebServicePort)} = {LegacyWebServicePort}; {nameof(LegacyWebServiceMetaDataPort)} = {LegacyWebServiceMetaDataPort}; ");
           info.AppendLine($"{nameof(UseServiceAsTimeServer)} = {UseServiceAsTimeServer}; ");

            // The text ends with the newline from the last AppendLine, so anything a caller
            // appends starts on a new line.
            return info.ToString();
        }
    }
}
