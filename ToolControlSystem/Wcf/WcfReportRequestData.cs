/*
 * Bundles what a report run needs: the type, culture and time zone strings, the current location,
 * the report definition as XML and an id. The constructor fills every field. LogInfo summarizes
 * them and adds the XML only in verbose mode.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Enums;

namespace ToolControlSystem.Wcf
{
    [Serializable]
    [DataContract]
    public class WcfReportRequestData
    {
        public WcfReportRequestData(
            ReportTypes reportType,
            string dbConnectionString,
            string culture,
            string timeZoneString,
            WcfLocation currentLocation,
            string reportXmlString,
            long reportId,
            bool supportHotLinks = false)
        {
            ReportType = reportType;
            DbConnectionString = dbConnectionString;
            Culture = culture;
            TimeZoneString = timeZoneString;
            CurrentLocation = currentLocation;
            ReportXmlString = reportXmlString;
            ReportId = reportId;
            // Taken from the UI culture of the thread building the request, not from the culture
            // argument, so the two can differ.
            TwoLetterLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            SupportHotLinks = supportHotLinks;
        }

        /// <summary>
        /// Has no DataMember attribute, so DataContractSerializer leaves it out and it is null on
        /// the receiving side unless set there.
        /// </summary>
        public string DbConnectionString { get; set; }

        [DataMember]
        public ReportTypes ReportType { get; set; }
        [DataMember]
        public string TwoLetterLanguage { get; set; }
        [DataMember]
        public string Culture { get; set; }
        [DataMember]
        public string TimeZoneString { get; set; }
        [DataMember]
        public WcfLocation CurrentLocation { get; set; }
        [DataMember]
        public string ReportXmlString { get; set; }
        [DataMember]
        public long ReportId { get; set; }
        [DataMember]
        public bool SupportHotLinks { get; set; }

        /// <summary>
        /// DbConnectionString is not part of the output. A null CurrentLocation logs as
        /// "CurrentLocation =  ; " through the null-conditional reads.
        /// </summary>
        public string LogInfo(bool verboseMode = false)
        {
            StringBuilder log = new StringBuilder();
            log.Append(string.Format("{0} = {1}; ", nameof(ReportId), ReportId));
            log.Append(string.Format("{0} = {1}; ", nameof(ReportType), ReportType));
            log.Append(string.Format("{0} = {1} {2}; ", nameof(CurrentLocation), CurrentLocation?.Id, CurrentLocation?.Name));
            log.Append("TwoLetterLanguage = " + TwoLetterLanguage + "; ");
            log.Append("Culture = " + Culture + "; ");
            log.Append("TimeZoneString = " + TimeZoneString + "; ");
            log.Append(string.Format("{0} = {1}; ", nameof(SupportHotLinks), SupportHotLinks));
            // Verbose mode appends the XML on a new line.
            if (verboseMode)
            {
                log.Append("\nReportXmlString = " + ReportXmlString + "; ");
            }

            return log.ToString();
        }
    }
}
