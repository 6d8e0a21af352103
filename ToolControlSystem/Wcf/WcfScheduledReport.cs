/*
 * Describes a scheduled report by location and by either a standard report type or a custom report
 * id, along with its destination, language and formatting settings. GetNextScheduledTime turns the
 * schedule fields into the next run instant. It moves the given UTC time into the schedule's time
 * zone, finds the next matching weekday or day of month at the configured minute of day, and
 * converts that back to UTC. A private helper does both conversions and retries one hour later
 * when a local time does not exist.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;
using GrapeCityInterface;

namespace ToolControlSystem.Wcf
{
  [Serializable]
  [DataContractAttribute]
  public class WcfScheduledReport : ILoggable
  {
    [DataMemberAttribute]
    public int LocationId { get; set; }
    [ExcludeFromUpdateTest]
    [DataMemberAttribute]
    public int Id { get; set; }
    [ExcludeFromUpdateTest]
    [DataMemberAttribute]
    public bool Delete { get; set; }
    [DataMemberAttribute]
    public string Description { get; set; }
    [DataMemberAttribute]
    public ReportTypes? ReportStandardId { get; set; }
    [DataMemberAttribute]
    public int? ReportCustomId { get; set; }
    [DataMemberAttribute]
    public ReportAttachmentTypes AttachmentType { get; set; }
    [DataMemberAttribute]
    public int? DestEmployeeId { get; set; }
    [DataMemberAttribute]
    public int? DestGroupId { get; set; }
    [DataMemberAttribute]
    public Languages Language { get; set; }
    [DataMemberAttribute]
    public string DateTimeFormat { get; set; }
    [DataMemberAttribute]
    public string TimeZoneId { get; set; }
    [DataMemberAttribute]
    public int TimeOfDayMinutes { get; set; }
    [DataMemberAttribute]
    public int? DayOfWeek { get; set; }
    [DataMemberAttribute]
    public int? DayOfMonth { get; set; }

    /// <summary>
    /// ReportStandardId appears only when set, but the other nullable ids print even when null, as
    /// an empty value.
    /// </summary>
    public string LogInfo()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append(String.Format("{0} = {1}; ", nameof(LocationId), LocationId));
      sb.Append(String.Format("{0} = {1}; ", nameof(Id), Id));
      sb.Append(String.Format("{0} = {1}; ", nameof(Delete), Delete));
      sb.Append(String.Format("{0} = {1}; ", nameof(Description), Description));
      if (ReportStandardId.HasValue)
        sb.Append(String.Format("{0} = {1}; ", nameof(ReportStandardId), ReportStandardId.Value));
      sb.Append(String.Format("{0} = {1}; ", nameof(ReportCustomId), ReportCustomId));
      sb.Append(String.Format("{0} = {1}; ", nameof(AttachmentType), AttachmentType));
      sb.Append(String.Format("{0} = {1}; ", nameof(DestEmployeeId), DestEmployeeId));
      sb.Append(String.Format("{0} = {1}; ", nameof(DestGroupId), DestGroupId));
      sb.Append(String.Format("{0} = {1}; ", nameof(Language), Language));
      sb.Append(String.Format("{0} = {1}; ", nameof(DateTimeFormat), DateTimeFormat));
      sb.Append(String.Format("{0} = {1}; ", nameof(TimeZoneId), TimeZoneId));
      sb.Append(String.Format("{0} = {1}; ", nameof(TimeOfDayMinutes), TimeOfDayMinutes));
      sb.Append(String.Format("{0} = {1}; ", nameof(DayOfWeek), DayOfWeek));
      sb.Append(String.Format("{0} = {1}; ", nameof(DayOfMonth), DayOfMonth));
      return sb.ToString();
    }

    /// <summary>
    /// fromNow is treated as UTC, and the result is UTC. DayOfWeek takes precedence over DayOfMonth
    /// when both are set. With neither set, or with a weekday mask that matches no day, the method
    /// throws.
    /// </summary>
    public DateTime GetNextScheduledTime(DateTime fromNow)
    {
      DateTime localFromNow = this.ConvertTimeCheckDaylightSavings(fromNow, TimeZoneInfo.Utc.Id, this.TimeZoneId);
      // TimeOfDayMinutes counts minutes after local midnight, so 390 means 06:30.
      TimeSpan timeOfDayToExecute = TimeSpan.FromMinutes(this.TimeOfDayMinutes);

      if (this.DayOfWeek != null)
      {
        // Each weekday is one bit, 2 to the power of System.DayOfWeek, so Sunday is 1, Monday 2
        // and Saturday 64. A mask of 34 selects Monday and Friday.
        DaysOfWeek dowLocalFromNow = (DaysOfWeek)Math.Pow(2, (int)localFromNow.DayOfWeek);
        if ((this.DayOfWeek.Value & (int)dowLocalFromNow) == (int)dowLocalFromNow)
        {
          DateTime todayAtExecuteTime = (new DateTime(localFromNow.Year, localFromNow.Month, localFromNow.Day)) + timeOfDayToExecute;
          // The comparison is strictly earlier only: at exactly the execute time, today's slot
          // counts as passed and the next matching day is chosen.
          if (localFromNow < todayAtExecuteTime)
          {
            return this.ConvertTimeCheckDaylightSavings(todayAtExecuteTime, this.TimeZoneId, TimeZoneInfo.Utc.Id);
          }
        }

        // Checking up to seven days ahead reaches the same weekday next week, so a mask holding
        // only today's bit still finds a time once today's slot has passed. From a Wednesday with
        // mask 34, the loop stops at i = 2, which is Friday.
        for (int i = 1; i <= 7; i++)
        {
          DateTime nextDayFromNow = localFromNow.AddDays(i);
          DaysOfWeek dowNextDayFromNow = (DaysOfWeek)Math.Pow(2, (int)nextDayFromNow.DayOfWeek);

          if ((this.DayOfWeek.Value & (int)dowNextDayFromNow) == (int)dowNextDayFromNow)
          {
            DateTime nextDayAtExecuteTime = (new DateTime(nextDayFromNow.Year, nextDayFromNow.Month, nextDayFromNow.Day)) + timeOfDayToExecute;
            return this.ConvertTimeCheckDaylightSavings(nextDayAtExecuteTime, this.TimeZoneId, TimeZoneInfo.Utc.Id);
          }
        }

      }
      else if (this.DayOfMonth != null)
      {
        DateTime thisMonthAtTheRightTime;
        int thisNumberOfDayMonth = DateTime.DaysInMonth(localFromNow.Year, localFromNow.Month);
        // -1, or a day beyond this month's length, means the month's last day, so 31 in April
        // gives the 30th.
        if (this.DayOfMonth == -1 || this.DayOfMonth > thisNumberOfDayMonth)
        {
          thisMonthAtTheRightTime = new DateTime(localFromNow.Year, localFromNow.Month, thisNumberOfDayMonth) + timeOfDayToExecute;
        }
        else
        {
          thisMonthAtTheRightTime = new DateTime(localFromNow.Year, localFromNow.Month, this.DayOfMonth.Value) + timeOfDayToExecute;
        }

        // Once this month's slot has passed, the same clamping is redone for the following month.
        // It is counted from the 1st so that AddMonths never shortens the day. DayOfMonth 31 after
        // January's run gives the 28th or 29th of February.
        if (localFromNow >= thisMonthAtTheRightTime)
        {
          DateTime nextMonth = new DateTime(localFromNow.Year, localFromNow.Month, 1).AddMonths(1);
          int nextNumberOfDayMonth = DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month);
          int nextDay = (this.DayOfMonth == -1 || this.DayOfMonth > nextNumberOfDayMonth) ? nextNumberOfDayMonth : this.DayOfMonth.Value;
          thisMonthAtTheRightTime = new DateTime(nextMonth.Year, nextMonth.Month, nextDay) + timeOfDayToExecute;
        }

        return this.ConvertTimeCheckDaylightSavings(thisMonthAtTheRightTime, this.TimeZoneId, TimeZoneInfo.Utc.Id);
      }

      string msg = "GetNextScheduledTime in failed to get a valid datetime for the next scheduled report";
      throw new ToolControlException(new ConditionInfo(ConditionCodes.InvalidArgument,
                                                       ConditionLocations.UpdateAtService,
                                                       msg));
    }

    /// <summary>
    /// Converts between two system time zone ids. If the first conversion throws ArgumentException,
    /// as it does for a local time skipped by a daylight-saving jump, it converts the time one hour
    /// later instead. A second failure propagates to the caller.
    /// </summary>
    private DateTime ConvertTimeCheckDaylightSavings(DateTime date,
                                                     string fromTimeZoneInfoId,
                                                     string toTimeZoneInfoId)
    {
      DateTime retVal;
      try
      {
        retVal = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(date,
                                                            fromTimeZoneInfoId,
                                                            toTimeZoneInfoId);
      }
      catch (ArgumentException)
      {
        DateTime nudgeForward = date.AddHours(1);
        retVal = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(nudgeForward,
                                                            fromTimeZoneInfoId,
                                                            toTimeZoneInfoId);
      }

      return retVal;
    }
  }
}
