/*
 * Checks the event log record builders and the data field formatting helpers. The system and
 * signal builders return records whose Action, ids and Data come from their arguments. IsSignal
 * tells signal records apart from the others. The static EventLog helpers build change text and
 * cap its length.
 */
using System;
using ToolControlOperations.EventLog;
using ToolControlOperations.EventLog.Events;
using ToolControlOperations.EventLog.Signals;
using ToolControlSystem.Enums;
using Xunit;

namespace Tests
{
    public class SystemEventLogTests
    {
        [Fact]
        public void SystemRecords()
        {
            // The second argument becomes AffectedEmployeeId, and the builder also sets
            // ParentSourceID to 1.
            var enabled = SystemLogBuilder.EmployeeLockoutAdminEnabled(null, 8);
            Assert.Equal(LogActions.EmployeeLockoutAdminEnabledLog, enabled.Action);
            Assert.Equal(8, enabled.AffectedEmployeeId);
            Assert.Equal(1, enabled.ParentSourceID);
            // For the disabled record, the first id is stored as EmployeeId.
            var disabled = SystemLogBuilder.EmployeeLockoutAdminDisabled(null, 7, 8);
            Assert.Equal(LogActions.EmployeeLockoutAdminDisabledLog, disabled.Action);
            Assert.Equal(7, disabled.EmployeeId);
            var error = SystemLogBuilder.Error(null, null, "disk full");
            Assert.Equal(LogActions.ErrorLog, error.Action);
            Assert.Equal("disk full", error.Data);
            var sound = SystemLogBuilder.CustomSoundFileUploaded(null, 7, "bell.wav");
            Assert.Equal(LogActions.CustomSoundFileUploaded, sound.Action);
            Assert.Equal("bell.wav", sound.Data);
        }

        [Fact]
        public void SignalRecords()
        {
            var set = SignalsLogBuilder.ToolStatusAdminUpdateSet(null, 7, 100, 3);
            // The three ids fill EmployeeId, ToolId and DataIDIs in argument order, and the data
            // type is StatusTypes.
            Assert.Equal(new int?[] { 7, 100, 3 }, new[] { set.EmployeeId, set.ToolId, set.DataIDIs });
            Assert.Equal(EventLogDataTypes.StatusTypes, set.DataType);
            var clear = SignalsLogBuilder.ToolStatusAdminUpdateClear(null, 7, 100, 3);
            Assert.Equal(LogActions.ToolStatusAdminUpdateClear, clear.Action);
            Assert.True(SignalsLogBuilder.IsSignal(set));
            Assert.True(SignalsLogBuilder.IsSignal(clear));
            Assert.True(SignalsLogBuilder.IsSignal(SignalsLogBuilder.ToolStatusSync(null)));
            // An error record from the system builder is not a signal.
            Assert.False(SignalsLogBuilder.IsSignal(SystemLogBuilder.Error(null, null, "x")));
        }

        [Fact]
        public void DataFieldFormatting()
        {
            Assert.Equal("a -> b", EventLog.FormatDataFieldForChange("a", "b"));
            // A null old value prints as empty text before the arrow.
            Assert.Equal(" -> b", EventLog.FormatDataFieldForChange(null, "b"));
            Assert.Equal("a -> b (Label)", EventLog.FormatDataFieldForChangeWithLabel("Label", "a", "b"));
            Assert.Equal("Name (Label)", EventLog.FormatDataFieldForNameWithLabel("Label", "Name"));
            Assert.Null(((string)null).TruncateForDataField());
            Assert.Equal(new string('x', 550), new string('x', 550).TruncateForDataField());
            // Text longer than 550 characters is cut to exactly 550, while 550 characters are kept
            // whole and null stays null.
            Assert.Equal(new string('x', 550), new string('x', 600).TruncateForDataField());
        }
    }
}
