/*
 * Wraps a WcfToolMaintenance record together with its master thresholds and derives overdue and
 * pending flags from cycles, due date, issues and uses. It subscribes to the record's
 * PropertyChanged event. Any edit to the record sets IsChanged, re-derives DueDate when
 * DateLastMaintenance changes, re-raises every flag and calls Tool.MaintenanceChange, so Tool must
 * be set before the record is edited. Restore swaps in a record and clears IsChanged.
 */
using ToolControlSystem.Interfaces;
using ToolControlSystem.Wcf;
using System;
using System.ComponentModel;
using Common;

namespace ToolControlSystem.DisplayClasses
{
  public class ToolMaintenanceDisplay : NotifyPropertyChangedBase
  {
    public bool IsMaintenanceAlerted
    {
      get
      {
        // Reduces to: never maintained, or any of cycles, due date, issues or uses overdue.
        return !(ToolMaintenance.DateLastMaintenance != null &&   // last maintenance date is null previously(First time maintenance)
                 !IsOverdueCycles &&
                 !IsOverdueDueDate &&
                 !IsOverdueIssues) ||
                IsOverdueUses;
      }
    }
    /// <summary>
    /// Warning is suppressed whenever an alert already applies.
    /// </summary>
    public bool IsMaintenanceWarned { get { return !(IsMaintenanceAlerted) && (IsPendingCycles || IsPendingDueDate || IsPendingIssues || IsPendingUses); } }

    public IToolDisplay Tool { get; set; }
    public WcfToolMaintenance ToolMaintenance
    {
      get { return mToolMaintenance; }
      set 
      {
        // Moves the handler from the old record to the new one, so edits to a replaced record no
        // longer mark this display changed. Assigning the same instance does nothing.
        if (mToolMaintenance != value)
        {
          if (mToolMaintenance != null)
          {
            mToolMaintenance.PropertyChanged -= OnToolMaintenancePropertyChanged;
          }

          mToolMaintenance = value;

          if (mToolMaintenance != null)
          {
            mToolMaintenance.PropertyChanged += OnToolMaintenancePropertyChanged;
          }
          OnPropertyChanged(nameof(ToolMaintenance));
        }
      }
    }
    private WcfToolMaintenance mToolMaintenance;

    public bool IsChanged { get; private set; }

    public WcfMasterMaintenance MasterMaintenance { get; }
    public string MaintenanceType { get; }
    /// <summary>
    /// Pending starts at the overdue threshold minus the warning margin. For example, overdue 100
    /// and warning 10 gives pending from 90 through 99.
    /// </summary>
    public bool IsPendingCycles { get { return !IsOverdueCycles && ToolMaintenance.Cycles >= (MasterMaintenance.OverdueMaintCycles - MasterMaintenance.WarningMaintCycles); } }
    /// <summary>
    /// For example, due on the 10th with 3 warning days is pending from the 7th until it becomes
    /// overdue on the 10th. It is false when either value is null.
    /// </summary>
    public bool IsPendingDueDate { get { return !IsOverdueDueDate && MasterMaintenance.WarningDays != null && ToolMaintenance.DueDate != null && ToolMaintenance.DueDate.Value.AddDays(-MasterMaintenance.WarningDays.Value) <= DateTime.Now.Date; } }
    /// <summary>
    /// For issues and uses, a null threshold makes the lifted subtraction null, so the comparison
    /// and the flag are false.
    /// </summary>
    public bool IsPendingIssues { get { return !IsOverdueIssues && ToolMaintenance.Issues >= (MasterMaintenance.OverdueIssues - MasterMaintenance.WarningIssues); } }
    public bool IsPendingUses { get { return !IsOverdueUses && ToolMaintenance.Uses >= (MasterMaintenance.OverdueUses - MasterMaintenance.WarningUses); } }
    public bool IsOverdueCycles { get { return ToolMaintenance.Cycles >= MasterMaintenance.OverdueMaintCycles; } }
    /// <summary>
    /// On or after the due date counts as overdue; a null DueDate gives false.
    /// </summary>
    public bool IsOverdueDueDate { get { return ToolMaintenance.DueDate <= DateTime.Now.Date; } }
    public bool IsOverdueIssues { get { return ToolMaintenance.Issues >= MasterMaintenance.OverdueIssues; } }
    public bool IsOverdueUses { get { return ToolMaintenance.Uses >= MasterMaintenance.OverdueUses; } }

    public ToolMaintenanceDisplay(WcfToolMaintenance toolMaintenance, WcfMasterMaintenance masterMaintenance, WcfMaintenanceType maintenanceType)
    {
      ToolMaintenance = toolMaintenance;
      MasterMaintenance = masterMaintenance;
      // A null maintenance type leaves MaintenanceType null.
      MaintenanceType = maintenanceType?.CustomText.ToString();
    }

    /// <summary>
    /// Each assignment goes to the subscribed record. Issues and uses are reset only when the
    /// master tracks them or the record already holds a value; DueDate moves only when the master
    /// sets OverdueDays.
    /// </summary>
    public void MaintenanceNow()
    {
      ToolMaintenance.Cycles = ToolMaintenance.Cycles + 1;
      ToolMaintenance.DateLastMaintenance = DateTime.Now.Date;
      if (MasterMaintenance.OverdueDays != null)
      {
        ToolMaintenance.DueDate = ToolMaintenance.DateLastMaintenance.Value.AddDays(MasterMaintenance.OverdueDays.Value);
      }
      if (MasterMaintenance.OverdueIssues != null || MasterMaintenance.WarningIssues != null || ToolMaintenance.Issues != null)
      {
        ToolMaintenance.Issues = 0;
      }
      if (MasterMaintenance.OverdueUses != null || MasterMaintenance.WarningUses != null || ToolMaintenance.Uses != null)
      {
        ToolMaintenance.Uses = 0;
      }
    }

    private void OnToolMaintenancePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Once set, IsChanged stays true until Restore.
      if (!IsChanged)
      {
        IsChanged = true;
      }

      // Only a DateLastMaintenance change triggers this, so a DueDate change raised by the
      // assignment below does not trigger it again.
      if (e.PropertyName == nameof(ToolMaintenance.DateLastMaintenance) && 
          ToolMaintenance.DateLastMaintenance != null &&
          MasterMaintenance.OverdueDays != null)
      {
        ToolMaintenance.DueDate = ToolMaintenance.DateLastMaintenance.Value.AddDays(MasterMaintenance.OverdueDays.Value);
      }

      OnPropertyChanged(nameof(ToolMaintenance));
      AlertsNotify();
      Tool.MaintenanceChange();
    }

    public void Restore(WcfToolMaintenance toolMaintenance)
    {
      ToolMaintenance = toolMaintenance;
      // Reset after the assignment and refreshed even for the same instance, where the setter
      // would raise nothing.
      IsChanged = false;
      AlertsNotify();
      Tool.MaintenanceChange();
    }

    private void AlertsNotify()
    {
      OnPropertyChanged(nameof(IsMaintenanceAlerted));
      OnPropertyChanged(nameof(IsOverdueCycles));
      OnPropertyChanged(nameof(IsOverdueDueDate));
      OnPropertyChanged(nameof(IsOverdueIssues));
      OnPropertyChanged(nameof(IsOverdueUses));
      OnPropertyChanged(nameof(IsMaintenanceWarned));
      OnPropertyChanged(nameof(IsPendingCycles));
      OnPropertyChanged(nameof(IsPendingDueDate));
      OnPropertyChanged(nameof(IsPendingIssues));
      OnPropertyChanged(nameof(IsPendingUses));
    }
  }
}
