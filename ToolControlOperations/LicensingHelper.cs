/*
 * Loads, checks and validates the signed license of this installation. GetCurrent reads the
 * license file and verifies its RSA signature against the embedded public key. It then compares
 * the license's installation id with one that GetInstallationId computes from hardware and
 * registry values; any failure is logged and yields null. LicenseValidationCheck maps the same
 * checks, plus service permission and expiry, onto condition codes. The Validate extensions
 * collect localized error messages for a license and its products, and the XML helpers produce the
 * text that signatures are verified over.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Microsoft.Win32;
using Common;
using ToolControlOperations.FileTransfer;
using ToolControlSystem;
using ToolControlSystem.Enums;
using ToolControlSystem.LocalizedText;

namespace ToolControlOperations
{
    public static class LicensingHelper
    {
        // MUST match the corresponding key in license generator project
        private const string PUBLIC_KEY_STRING = 
@"<?xml version=""1.0"" encoding=""utf-16""?>
<RSAParameters xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <Exponent>AQAB</Exponent>
  <Modulus>xTwWlbFYl/os9E9+UMOIIqnJ0tz0Uhr5lhn+0WlTpQ61q8kaiVAxHPlng0jww7WxsV5Qh1TJUBXC5Au/G3AYWVBqxTA0yx0/XBjd3QbHfIPE8G545thJo87b5J+I3d1S6V4FA7LTjxfEsG28d8tBAkc2f/+ol7WG6IDde1Ma+JsZKCUkp+MB2YJB96pikDL2RUouQ7Wwnjxr/oh43lCVoHTvbyqXiazKJJCk/II68fuFbmZGhsH/gRhbwZdkD8sA02qCNts4cFBCYjrCydBTJUuNj7UiwLOP0XQkWynTuDO8E6E1QE7AH6MeD1xq7RHPePZn8q4c3w6ajclGH4g4hQ==</Modulus>
</RSAParameters>";

        private const int INSTALLATION_ID_EXPECTED_LENGTH_WITH_SEPARATORS = 47;   // 40 hexadecimal characters + 7 separators (for formatting)
        private const int INSTALLATION_ID_EXPECTED_LENGTH = 40;
        /// <summary>
        /// Eight dash-separated groups.
        /// </summary>
        private const int INSTALLATION_ID_EXPECTED_SEGMENT_COUNT = 8;
        /// <summary>
        /// This group size is used both to insert the dashes in GetInstallationId and to check each
        /// group in ValidateInstallationId; 8 groups of 5 make the 40 hex characters.
        /// </summary>
        private const int INSTALLATION_ID_SECTION_SIZE = 5;

        /// <summary>
        /// This method returns null rather than throwing. A missing or unreadable file, a bad
        /// signature, a mismatched installation id and any exception from GetInstallationId all end
        /// in null after being logged.
        /// </summary>
        public static LicenseInfo GetCurrent()
        {
            try
            {
                // Load license from ProgramData folder
                FileTypesLocator locator = new FileTypesLocator(FileTypes.LicenseFile, false);
                LicenseInfo licenseInfo = XmlReaderSafe.ReadFromXmlFile<LicenseInfo>(locator.FullPath);
                if (VerifyLicenseSignature(licenseInfo))
                {
                    if (licenseInfo.InstallationId.Equals(GetInstallationId()))
                    {
                        Log.Write("License verified: " + licenseInfo.LogInfo());
                        return licenseInfo;
                    }
                    else
                    {
                        Log.Write("Installation ID does not match: " + licenseInfo.LogInfo());
                    }
                }
                else
                {
                    Log.Write("Invalid license signature: " + licenseInfo.LogInfo());
                }
            }
            catch (Exception e)
            {
                Log.Write(e);
            }
            return null;
        }

        /// <summary>
        /// Derives an id for this machine from the processor id, the baseboard product,
        /// manufacturer and serial, the BIOS serial and the Windows MachineGuid. These values are
        /// joined without separators and hashed with SHA-1 over their UTF-16 bytes. Any change to
        /// these values or their order yields a different id, which then no longer matches an
        /// installed license. With logSystemInfo set, the raw values are logged next to the id.
        /// </summary>
        public static string GetInstallationId(bool logSystemInfo = false)
        {
            // Generate a unique ID for the SC device.
            // Add a bunch of identifying numbers from the device
            string machineGuid;

            // Try 64 bit registry always
            using (RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            {
                using (RegistryKey key = localKey.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography", RegistryKeyPermissionCheck.ReadSubTree))
                {
                    // "default" is returned when the value is missing and serves as the signal for
                    // the 32-bit fallback below.
                    machineGuid = (string)key.GetValue("MachineGuid", "default");
                }
            }

            // If the value was not found in the 64 bit view, fall back to the 32 bit view
            if (machineGuid.Equals("default"))
            {
                using (RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                {
                    using (RegistryKey key = localKey.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography", RegistryKeyPermissionCheck.ReadSubTree))
                    {
                        machineGuid = (string)key.GetValue("MachineGuid", "default");
                    }
                }
            }

            string[] parts = new string[]
            {
                WmiHelper.RunQuery("Processor", "ProcessorId"),
                WmiHelper.RunQuery("BaseBoard", "Product"),
                WmiHelper.RunQuery("BaseBoard", "Manufacturer"),
                WmiHelper.RunQuery("BaseBoard", "SerialNumber"),
                WmiHelper.RunQuery("BIOS", "SerialNumber"),
                machineGuid
            };

            byte[] md5;
            using (SHA1 sha1 = new SHA1Managed()) {
                md5 = sha1.ComputeHash(Encoding.Unicode.GetBytes(string.Join("", parts)));
            }
            // The 20-byte hash becomes 40 uppercase hex characters once BitConverter's dashes are
            // removed. The next step inserts a dash after every 5 characters, giving 8 groups plus
            // a trailing dash (48 characters), and Substring(0, 47) cuts off that trailing dash.
            string strRet = BitConverter.ToString(md5).Replace("-", "");

            // Format it with dashes
            var strRetFormatted = Regex.Replace(strRet, $".{{{INSTALLATION_ID_SECTION_SIZE}}}", "$0-").Substring(0, INSTALLATION_ID_EXPECTED_LENGTH_WITH_SEPARATORS);
            if (logSystemInfo)
            {
                Log.Write(strRetFormatted + ": " + string.Join(";", parts));
            }

            // Validate id
            var errorMessages = ValidateInstallationId(strRetFormatted);
            // Any message found is turned into a ToolControlException with a ValidationFailure
            // condition, with all messages joined by newlines.
            if (errorMessages.Count > 0)
            {
                throw new ToolControlException(new ConditionInfo(ConditionCodes.ValidationFailure, ConditionLocations.LicenseGetInstallationId, string.Join(Environment.NewLine, errorMessages)));
            }
            return strRetFormatted;
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure decides the code: missing license,
        /// bad signature, other installation, no service permission (with an expired service demo
        /// reported separately), then expiry. A signature that is not Base64 makes
        /// Convert.FromBase64String throw, and that exception reaches the caller.
        /// </summary>
        public static ConditionCodes LicenseValidationCheck(LicenseInfo license, string installationId)
        {
            if (license == null)
                return ConditionCodes.LicenseNotInstalled;
            if (VerifyLicenseSignature(license))
            {
                // this signature belongs to this toolcrib
                if (license.InstallationId.Equals(installationId))
                {
                    if (!license.AllowServiceInstallation)
                    {
                        // Tool crib commands are allowed, but not service device
                        if (license.IsServiceDemoExpired)
                        {
                            return ConditionCodes.ServiceDemoLicenseExpired;
                        }
                        return ConditionCodes.ServiceNotLicensed;
                    }
                    // DaysUntilExpiration counts the expiration day itself as valid, so the
                    // license counts as expired only once the result is negative.
                    if (license.DaysUntilExpiration(DateTime.Now) < 0)
                    {
                        return ConditionCodes.LicenseExpired;
                    }
                    return ConditionCodes.Success;
                }
                return ConditionCodes.LicenseInstallationIdNoMatch;
            }
            return ConditionCodes.LicenseSignatureInvalid;
        }

        /// <summary>
        /// The signature covers the license XML with Signature set to null, so it is cleared for
        /// serialization and put back afterwards; the passed object is therefore changed during the
        /// call. A null license or null signature gives false.
        /// </summary>
        public static bool VerifyLicenseSignature(LicenseInfo license)
        {
            if (license?.Signature != null)
            {
                string signature = license.Signature;
                license.Signature = null;
                var ret = VerifySignature(license.ToXmlString(), signature);
                license.Signature = signature;
                return ret;
            }
            return false;

        }

        private static bool VerifySignature(string data, string signature)
        {
            // The XML is checked as UTF-16 bytes, and the Base64 signature is checked against a
            // SHA-512 hash. Any change to serialization, encoding or hash algorithm therefore
            // makes existing licenses fail verification.
            byte[] signedData = Encoding.Unicode.GetBytes(data);
            byte[] signedHash = Convert.FromBase64String(signature);

            RSAParameters parameters;
            using (StringReader theReader = new StringReader(PUBLIC_KEY_STRING))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(RSAParameters));
                parameters = (RSAParameters)xmlSerializer.Deserialize(theReader);
            }

            RSACryptoServiceProvider RSAProvider = new RSACryptoServiceProvider();
            RSAProvider.ImportParameters(parameters);
            return RSAProvider.VerifyData(signedData, new SHA512Managed(), signedHash);
        }

        /// <summary>
        /// Every problem is reported rather than only the first, so an empty list means the license
        /// is valid. At license level ToolCribInstancesMaximum must be 0 and ExpirationDate must be
        /// null; counts and expiry are checked on each product instead.
        /// </summary>
        public static List<string> Validate(this LicenseInfo licenseInfo)
        {
            List<string> errorMessages = new List<string>();
            if (string.IsNullOrWhiteSpace(licenseInfo.CompanyName))
            {
                errorMessages.Add(GUIStrings.Company + " (" + GUIStrings.Name + "): " + GUIStrings.CannotBeBlank);
            }
            if (string.IsNullOrWhiteSpace(licenseInfo.CompanyLocation))
            {
                errorMessages.Add(GUIStrings.Company + " (" + GUIStrings.Location + "): " + GUIStrings.CannotBeBlank);
            }
            errorMessages.AddRange(ValidateInstallationId(licenseInfo.InstallationId));
            if (licenseInfo.ToolCribInstancesMaximum != 0)
            {
                errorMessages.Add(GUIStrings.ToolCribInstancesMaximum + ": " + GUIStrings.InvalidParameter);
            }
            if (licenseInfo.ExpirationDate != null)
            {
                errorMessages.Add(GUIStrings.ExpirationDate + ": " + GUIStrings.InvalidParameter);
            }
            // Each product's messages are appended after the license-level ones, in product order.
            licenseInfo.Products.ForEach(p => errorMessages.AddRange(Validate(p)));
            return errorMessages;
        }

        public static List<string> Validate(this LicenseProductInfo licenseProductInfo)
        {
            List<string> errorMessages = new List<string>();
            if (string.IsNullOrWhiteSpace(licenseProductInfo.PartNumber))
            {
                errorMessages.Add(GUIStrings.PartNumber + ": " + GUIStrings.CannotBeBlank);
            }
            if (string.IsNullOrWhiteSpace(licenseProductInfo.Description))
            {
                errorMessages.Add(GUIStrings.Description + ": " + GUIStrings.CannotBeBlank);
            }
            // A missing date and an unparseable one produce different messages: CannotBeBlank and
            // InvalidParameter.
            if (licenseProductInfo.SupportExpirationDate == null)
            {
                errorMessages.Add(GUIStrings.ExpirationDate + ": " + GUIStrings.CannotBeBlank);
            }
            else
            {
                if (!LicenseProductInfo.ExpirationDateTryParse(licenseProductInfo.SupportExpirationDate, out DateTime parsedDate))
                {
                    errorMessages.Add(GUIStrings.ExpirationDate + ": " + GUIStrings.InvalidParameter);
                }
            }
            // Zero instances or seats are accepted; only negative counts are rejected.
            if (licenseProductInfo.NumberOfToolCribInstances < 0)
            {
                errorMessages.Add(GUIStrings.ToolCrib + " (*Instances): " + GUIStrings.InvalidParameter);
            }
            if (licenseProductInfo.NumberOfToolCribSeats < 0)
            {
                errorMessages.Add(GUIStrings.ToolCribSeat + ": " + GUIStrings.InvalidParameter);
            }
            return errorMessages;
        }

        /// <summary>
        /// Checks run from coarse to fine and add at most one message: blank, a total length other
        /// than 47, a group count other than 8, a group not 5 long, or characters outside uppercase
        /// hex and dash. Lowercase hex is rejected, which matches the uppercase output of
        /// GetInstallationId.
        /// </summary>
        public static List<string> ValidateInstallationId(string installationId)
        {
            List<string> errorMessages = new List<string>();
            if (string.IsNullOrWhiteSpace(installationId))
            {
                errorMessages.Add(GUIStrings.InstallationId + ": " + GUIStrings.CannotBeBlank);
            }
            else
            {
                if (installationId.Length != INSTALLATION_ID_EXPECTED_LENGTH_WITH_SEPARATORS)
                {
                    errorMessages.Add(GUIStrings.InstallationId + ": " + GUIStrings.InvalidParameter);
                }
                else
                {
                    string[] fields = installationId.Split('-');
                    if (fields.Length != INSTALLATION_ID_EXPECTED_SEGMENT_COUNT)
                    {
                        errorMessages.Add(GUIStrings.InstallationId + ": " + GUIStrings.InvalidParameter);
                    }
                    else if (fields.Any(s => s.Length != INSTALLATION_ID_SECTION_SIZE))
                    {
                        errorMessages.Add(GUIStrings.InstallationId + ": " + GUIStrings.InvalidParameter);
                    }
                    else if (!Regex.IsMatch(installationId, @"^[0-9A-F-]+$"))
                    {
                        errorMessages.Add(GUIStrings.InstallationId + ": " + GUIStrings.InvalidParameter);
                    }
                }
            }
            return errorMessages;
        }

        public static string ToXmlString(this LicenseInfo licenseInfo)
        {
            using (StringWriter theWriter = new StringWriter())
            {
                // The overrides from GetOverridesForSerialization shape the XML, and this XML is
                // also the text the signature is verified over.
                XmlSerializer xmlSerializer = new XmlSerializer(licenseInfo.GetType(), licenseInfo.GetOverridesForSerialization());
                xmlSerializer.Serialize(theWriter, licenseInfo);
                return theWriter.ToString();
            }
        }

        public static LicenseInfo FromXmlString(this string licenseString)
        {
            // Unlike ToXmlString, deserialization here uses no overrides.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(LicenseInfo));
            using (StringReader theReader = new StringReader(licenseString))
            {
                return (LicenseInfo)xmlSerializer.Deserialize(theReader);
            }
        }

        /// <summary>
        /// Adding one day makes the whole expiration day count as valid. The cast truncates toward
        /// zero, so 1.5 days gives 1 and -0.5 gives 0. Example: with the expiration at the start of
        /// day D, at noon on day D the span to the start of D+1 is 0.5, and the result is 0.
        /// </summary>
        public static int DaysUntilExpiration(this LicenseInfo licenseInfo, DateTime date)
        {
            DateTime expiration = licenseInfo.ExpirationDateTime;
            expiration = expiration.AddDays(1);
            TimeSpan timeSpan = expiration.Subtract(date);
            return (int)timeSpan.TotalDays;
        }

    }
}
