/*
 * Exercises the editing models for issued tools, tool statuses and tool maintenance, plus the
 * location tree node and the id-name pair. Each display is built from transfer records and gets a
 * recording ToolView as its Tool, so a test can check the display's own properties and also which
 * notifications it sent, in order. Edits land in the record objects the display was given, so
 * several asserts read the record rather than the display. The maintenance display reads its
 * record live, which lets a test change record fields and see the flags follow without calling the
 * display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ToolControlSystem.DisplayClasses;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;
using ToolControlSystem.Wcf;
using Xunit;

namespace Tests
{
    public class DisplayTests
    {
        /// <summary>The caller's tool view, which these parts do not implement; it records what it is told.</summary>
        private class ToolView : IToolDisplay
        {
            /// <summary>
            /// Read by new issues: the second fact sets whole-number issuing through it.
            /// </summary>
            public WcfUnit IssueUnit { get; set; }
            /// <summary>
            /// Caps how far a new issue can go up: with 2 available, asking for 7.6 gives 2. An
            /// existing record is capped by its own quantity instead.
            /// </summary>
            public decimal QuantityAvailable { get; set; }
            public bool IsManagedOutOfBox => false;
            /// <summary>
            /// Keeps notifications in call order so tests can compare whole sequences.
            /// </summary>
            public List<string> Told { get; } = new List<string>();
            public void MaintenanceChange() => Told.Add("maintenance");
            public void ToolStatusChange(ToolStatusDisplay status) => Told.Add("status");
            /// <summary>
            /// The flag is recorded with the text so a test can tell a step that changes the
            /// pending state from one that keeps it.
            /// </summary>
            public void IssuedChange(IssuedToolDisplay issuedTool, bool isIssuedChanged) => Told.Add("issued " + isIssuedChanged);
        }

        /// <summary>
        /// Later asserts compare record.IssuedTime against this value and offsets of it.
        /// </summary>
        private static readonly DateTime Issued = new DateTime(2024, 5, 6, 7, 8, 9);

        [Fact]
        public void IssuedToolEditing()
        {
            // The record holds 5 but only 3 are available; the cap for an existing record turns
            // out to be its own 5, not the stock.
            var view = new ToolView { QuantityAvailable = 3 };
            var employee = new WcfEmployee { Id = 8 };
            var record = new WcfIssuedTool { Id = 50, ToolId = 100, EmployeeId = 8, Quantity = 5, IssuedTime = Issued, WorkOrder = "WO-1", IssueBehavior = IssueBehavior.Durable };
            var display = new IssuedToolDisplay(record, employee) { Tool = view };
            Assert.False(display.IsChanged);
            Assert.Equal("WO-1", display.WorkLocationInfoString);

            // An existing record can only go down: that is a return.
            Assert.False(display.QuantityIssuedUpCommand.CanExecute(null));
            // Two steps down from 5 leave 3 issued, so 5 − 3 = 2 are to be returned.
            display.QuantityIssuedDownCommand.Execute(null);
            display.QuantityIssuedDownCommand.Execute(null);
            Assert.Equal(3, display.AdjustedIssuedQuantity);
            Assert.Equal(2, display.QuantityToReturn);
            // Below the recorded quantity, going up is allowed again, back to at most 5.
            Assert.True(display.QuantityIssuedUpCommand.CanExecute(null));
            // 9 is capped at the record's 5, not at the 3 in stock, undoing the return.
            display.AdjustedIssuedQuantity = 9;
            Assert.Equal(5, display.AdjustedIssuedQuantity);
            // The flag is true on the first step away from the record, false on the second step
            // that was already away, and true again on the step back to 5.
            Assert.Equal(new[] { "issued True", "issued False", "issued True" }, view.Told);

            var other = new WcfEmployee { Id = 9 };
            // Reassigns employee, issue time, location and generic location; the null work order
            // leaves the record's value in place.
            display.Update(other, Issued.AddHours(1), new WcfLocation { Id = 30, Name = "Bay 3" }, new WcfLocationGeneric { Id = 32, Name = "Cart" }, null);
            // The info string joins location name, generic name and work order with slashes.
            Assert.Equal("Bay 3/Cart/WO-1", display.WorkLocationInfoString);   // a null work order keeps the record's
            Assert.True(display.IsChanged);
            display.QuantityToReturn = 1;
            // For an existing record the update carries only a return: 1 to return, nothing to
            // issue.
            WcfIssuedToolUpdate update = display.GetUpdate(DateTime.Now);
            Assert.Equal(9, update.EmployeeId);
            Assert.Equal(1, update.QuantityToReturn);
            Assert.Equal(0, update.QuantityToIssue);
            // The new employee and location ids have reached the record itself, along with the
            // time from Update.
            Assert.Equal(new int?[] { 9, 30, 32 }, new int?[] { record.EmployeeId, record.LocationId, record.GenericId });
            Assert.Equal(Issued.AddHours(1), record.IssuedTime);
        }

        [Fact]
        public void NewIssueIsLimitedByStock()
        {
            // A new issue (Id 0, quantity 0) with 2 in stock and whole-number issuing.
            var view = new ToolView { QuantityAvailable = 2, IssueUnit = new WcfUnit { AllowDecimals = false } };
            var record = new WcfIssuedTool { Id = 0, EmployeeId = 8, Quantity = 0, IssueBehavior = IssueBehavior.Consumable };
            var display = new IssuedToolDisplay(record, new WcfEmployee { Id = 8 }) { Tool = view };
            // Nothing issued yet, so only up is possible.
            Assert.True(display.QuantityIssuedUpCommand.CanExecute(null));
            Assert.False(display.QuantityIssuedDownCommand.CanExecute(null));
            // 7.6 is capped at the 2 in stock.
            display.AdjustedIssuedQuantity = 7.6m;
            Assert.Equal(2, display.AdjustedIssuedQuantity);
            Assert.Equal(2, display.QuantityToIssue);
            // Consumable behavior makes the issue non-returnable.
            Assert.True(display.IsIssuedNonReturnable);
            // The return amount is capped by the adjusted quantity: 5 becomes 2.
            display.QuantityToReturn = 5;
            Assert.Equal(2, display.QuantityToReturn);
            // A negative quantity is clamped to 0, and the return amount drops with it to 0.
            display.AdjustedIssuedQuantity = -1;
            Assert.Equal(0, display.AdjustedIssuedQuantity);
            Assert.Equal(0, display.QuantityToReturn);

            var logTime = new DateTime(2024, 1, 2, 3, 4, 5);
            // For a new record GetUpdate stamps the given log time on IssuedTime; the existing
            // record above kept Update's time.
            display.GetUpdate(logTime);
            Assert.Equal(logTime, record.IssuedTime);

            // Same employee, behavior and issue time as the display's record, so it counts as a
            // duplicate.
            var twin = new IssuedToolDisplay(new WcfIssuedTool { EmployeeId = 8, IssueBehavior = IssueBehavior.Consumable, IssuedTime = logTime }, new WcfEmployee { Id = 8 });
            Assert.True(display.IsNotUnique(twin));
            twin.IssuedTool.WorkOrder = "WO-2";
            Assert.False(display.IsNotUnique(twin));
            // With no non-blank part the result is empty; the cast selects the string overload.
            Assert.Equal("", IssuedToolDisplay.FormatWorkLocationInfoString((string)null, " ", null));
        }

        [Fact]
        public void ToolStatusEditing()
        {
            var view = new ToolView();
            var alert = new WcfStatusType { Id = 3, Behavior = StatusTypeBehaviors.Alert };
            // An existing Alert status that may be cleared; the employee given here becomes the
            // one named in the update.
            var existing = new ToolStatusDisplay(new WcfToolStatus { ToolID = 100, StatusID = 3 }, alert, new WcfEmployee { Id = 8 }) { Tool = view, CanClear = true };
            // Alert behavior sets both the visual and the audio warning; being clearable keeps it
            // unlocked.
            Assert.True(existing.IsActive);
            Assert.True(existing.IsStatusAlerted);
            Assert.True(existing.IsAudioWarned);
            Assert.False(existing.IsLocked);
            Assert.True(existing.ClearCommand.CanExecute(null));
            Assert.False(existing.RestoreCommand.CanExecute(null));

            // Clearing makes the status inactive and pending, and the update records the clear
            // with employee 8.
            existing.ClearCommand.Execute(null);
            Assert.False(existing.IsActive);
            Assert.True(existing.IsChanged);
            Assert.False(existing.IsStatusAlerted);
            Assert.True(existing.WcfUpdate.Clearing);
            Assert.Equal(8, existing.WcfUpdate.EmployeeId);
            Assert.True(existing.RestoreCommand.CanExecute(null));
            // Restoring returns to active with no pending edit.
            existing.RestoreCommand.Execute(null);
            Assert.True(existing.IsActive);
            Assert.False(existing.IsChanged);
            // The direct methods make the same round trip as the commands.
            existing.Clear();
            existing.Reactivate();
            Assert.True(existing.IsActive);
            // Four state changes since the view was attached leave four entries.
            Assert.Equal(4, view.Told.Count);
            existing.CanClear = false;
            // Once it can no longer be cleared the status is locked.
            Assert.True(existing.IsLocked);

            // An added status counts as pending from the start.
            var added = new ToolStatusDisplay(new WcfToolStatus(), new WcfStatusType { Id = 4, Behavior = StatusTypeBehaviors.ManagedOutOfBox }, null, adding: true);
            Assert.True(added.IsChanged);
            Assert.True(added.IsManagedOutOfBox);
            Assert.True(added.CancelCommand.CanExecute(null));
            // Cancelling an added status deletes it instead of marking a clear.
            added.CancelCommand.Execute(null);
            Assert.True(added.IsDeleted);
            Assert.False(added.WcfUpdate.Clearing);

            // Some status types never count as a pending edit.
            var fixedType = new ToolStatusDisplay(new WcfToolStatus(), new WcfStatusType { Id = 9 }, null, adding: true);
            Assert.False(fixedType.IsChanged);
        }

        [Fact]
        public void ToolMaintenanceEditing()
        {
            var view = new ToolView();
            // Overdue at 30 days, 10 cycles or 20 issues; warned 5, 2 or 4 before each limit.
            var master = new WcfMasterMaintenance { OverdueDays = 30, WarningDays = 5, OverdueMaintCycles = 10, WarningMaintCycles = 2, OverdueIssues = 20, WarningIssues = 4 };
            var tool = new WcfToolMaintenance { Cycles = 3, Issues = 17, DateLastMaintenance = DateTime.Now.Date.AddDays(-10), DueDate = DateTime.Now.Date.AddDays(20) };
            // No employee is given; the display reads the tool record as it changes.
            var display = new ToolMaintenanceDisplay(tool, master, null) { Tool = view };
            Assert.False(display.IsMaintenanceAlerted);
            Assert.True(display.IsMaintenanceWarned);      // 17 issues is within 4 of 20
            Assert.True(display.IsPendingIssues);

            // Reaching the 20-issue limit turns the warning into an alert; the two flags never
            // both hold here.
            tool.Issues = 20;
            Assert.True(display.IsChanged);
            Assert.True(display.IsMaintenanceAlerted);
            Assert.False(display.IsMaintenanceWarned);
            // Due date = last maintenance + 30 overdue days = 10 days ago, so it is overdue.
            tool.DateLastMaintenance = DateTime.Now.Date.AddDays(-40);
            Assert.Equal(DateTime.Now.Date.AddDays(-10), tool.DueDate);   // due date follows the last maintenance
            Assert.True(display.IsOverdueDueDate);

            // Maintenance now adds a cycle (3 to 4), clears issues and uses, and sets the due date
            // 30 days from today.
            display.MaintenanceNow();
            Assert.Equal(4u, tool.Cycles);
            Assert.Equal(0u, tool.Issues);
            Assert.Null(tool.Uses);
            Assert.Equal(DateTime.Now.Date.AddDays(30), tool.DueDate);
            Assert.False(display.IsMaintenanceAlerted);
            Assert.False(display.IsMaintenanceWarned);

            var fresh = new WcfToolMaintenance { Cycles = 0 };
            // Restore swaps in a new record and drops the pending edit.
            display.Restore(fresh);
            Assert.False(display.IsChanged);
            Assert.True(display.IsMaintenanceAlerted);     // never maintained
            tool.Cycles = 9;                                // the old record no longer counts
            Assert.False(display.IsChanged);
            Assert.Contains("maintenance", view.Told);
        }

        [Fact]
        public void LocationTreeAndNameIds()
        {
            // A location built from a record gets ParentId -1 and is not deactivated.
            var crib = new LocationTreeDisplay(new WcfLocation(LocationTypes.ToolCrib) { Id = 5, Name = "Crib", CustomerId = "C-5" });
            Assert.Equal(new object[] { 5, "Crib", -1, "C-5", false }, new object[] { crib.Id, crib.DisplayName, crib.ParentId, crib.CustomerId, crib.Deactivated });
            // The crib starts collapsed, while the box node built from explicit values starts
            // expanded.
            Assert.False(crib.InitiallyExpanded());
            Assert.True(new LocationTreeDisplay(6, "Box", 5, LocationTypes.OpticalToolBox, null, true).InitiallyExpanded());

            // NameId equality and hashing go by Id alone: names are ignored, a string never
            // matches, and Distinct leaves one item.
            Assert.Equal(new NameId(1, "a"), new NameId(1, "b"));
            Assert.NotEqual(new NameId(1, "a"), new NameId(2, "a"));
            Assert.False(new NameId(1, "a").Equals("a"));
            Assert.Single(new[] { new NameId(1, "a"), new NameId(1, "b") }.Distinct());
            Assert.Equal("a", new NameId(1, "a").ToString());
        }
    }
}
