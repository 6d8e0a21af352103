/*
 * Describes one licensed product (feature flags, instance and seat counts, demo flag) and owns the
 * yyyy-MM-dd expiration format and parsers that the license class also uses. Expiry checks compare
 * the support date with today's local date.
 */
using System;
using System.Globalization;
using System.Text;

namespace ToolControlSystem
{
    [Serializable]
    public class LicenseProductInfo
    {
        private string mSupportExpirationDate = null;

        public bool IsNotDemo { get; set; }

        public string PartNumber { get; set; }

        public string Description { get; set; }

        public string BaseProductKey { get; set; }


        public bool AllowServiceInstallation { get; set; }

        public bool AllowSmartDevices { get; set; }

        public bool AllowAdvancedFeatures { get; set; }

        public int NumberOfToolCribInstances { get; set; }

        public int NumberOfToolCribSeats { get; set; }

        public static string ExpirationDateFormat
        {
            get
            {
                return "yyyy-MM-dd";
            }
        }

        /// <summary>
        /// Exact invariant-culture parse that throws on a null or malformed string.
        /// ExpirationDateTryParse returns false instead.
        /// </summary>
        public static DateTime ExpirationDateParse(string expirationDate)
        {
            return DateTime.ParseExact(expirationDate, ExpirationDateFormat, CultureInfo.InvariantCulture);
        }

        public static bool ExpirationDateTryParse(string expirationDate, out DateTime result)
        {
            return DateTime.TryParseExact(expirationDate, ExpirationDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
        }

        /// <summary>
        /// A null, empty or whitespace value is replaced on first read by one year from today and
        /// kept. Any read, including logging or XML serialization, therefore fixes that date.
        /// </summary>
        public string SupportExpirationDate
        {
            get
            {
                if (string.IsNullOrWhiteSpace(mSupportExpirationDate))
                {
                    mSupportExpirationDate = DateTime.Now.AddYears(1).ToString(ExpirationDateFormat);
                }
                return mSupportExpirationDate;
            }
            set { mSupportExpirationDate = value; }
        }

        /// <summary>
        /// True from the second day after the expiration date: with expiry day D, the product is
        /// still valid on D and D+1.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsExpired
        {
            get
            {
                return ExpirationDateParse(SupportExpirationDate).AddDays(1) < DateTime.Now.Date;
            }
        }
        /// <summary>
        /// Same date test as IsExpired, applied only to demos. A product with IsNotDemo set never
        /// reports demo expiry.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsDemoExpired
        {
            get
            {
                return !IsNotDemo && (ExpirationDateParse(SupportExpirationDate).AddDays(1) < DateTime.Now.Date);
            }
        }

        /// <summary>
        /// One field per line. Reading SupportExpirationDate here can set it.
        /// </summary>
        public virtual string LogInfo()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(string.Format("{0} = {1}; ", nameof(IsNotDemo), IsNotDemo));
            sb.AppendLine("PartNumber = " + PartNumber + "; ");
            sb.AppendLine("Description = " + Description + "; ");
            sb.AppendLine("BaseProductKey = " + BaseProductKey + "; ");
            sb.AppendLine(string.Format("{0} = {1}; ", nameof(AllowServiceInstallation), AllowServiceInstallation));
            sb.AppendLine(string.Format("{0} = {1}; ", nameof(AllowSmartDevices), AllowSmartDevices));
            sb.AppendLine(string.Format("{0} = {1}; ", nameof(AllowAdvancedFeatures), AllowAdvancedFeatures));
            sb.AppendLine(string.Format("{0} = {1}; ", nameof(NumberOfToolCribInstances), NumberOfToolCribInstances));
            sb.AppendLine(string.Format("{0} = {1}; ", nameof(NumberOfToolCribSeats), NumberOfToolCribSeats));
            sb.AppendLine("SupportExpirationDate = " + SupportExpirationDate + "; ");

            return sb.ToString();
        }
    }
}
