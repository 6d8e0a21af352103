/*
 * Wraps one WcfIssuedTool record so the UI can edit it before saving. Pending edits (employee,
 * time, location, work order and an adjusted quantity) are kept apart from the record and raise
 * change notifications. Each quantity or assignment change is reported to the owning Tool through
 * IssuedChange. When the record's quantity is zero, the adjusted quantity is a new issue capped by
 * the tool's available stock. Otherwise it can only fall, and the drop counts as a return.
 * GetUpdate writes the pending edits back onto the record and packages the amounts to issue and to
 * return.
 */
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;
using ToolControlSystem.Wcf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Common;

namespace ToolControlSystem.DisplayClasses
{
  public class IssuedToolDisplay : NotifyPropertyChangedBase
  {
    /// <summary>
    /// Both flags read the adjusted quantity through IsIssued, so lowering it to zero clears them
    /// even though the record still holds a quantity.
    /// </summary>
    public bool IsIssuedReturnable { get { return IsIssued && IssuedTool.IssueBehavior != IssueBehavior.Consumable; } }
    public bool IsIssuedNonReturnable { get { return IsIssued && IssuedTool.IssueBehavior == IssueBehavior.Consumable; } }
    public IToolDisplay Tool { get; set; }
    public WcfIssuedTool IssuedTool { get; }

    public void Update(WcfEmployee newEmp, DateTime newIssuedTime, WcfLocation newLocation, WcfLocationGeneric newLocationGeneric, string newWorkOrder)
    {
      // Applies only to records already issued; a new issue (quantity zero) keeps its current
      // assignment.
      if (IssuedTool.Quantity > 0)
      {
        Employee = newEmp;
        IssuedTime = newIssuedTime;
        Location = newLocation;
        LocationGeneric = newLocationGeneric;
        WorkOrder = newWorkOrder;
        // Clears the cached info string so the next read rebuilds it from the new location,
        // generic and work order.
        WorkLocationInfoString = null;
        Tool?.IssuedChange(this, false);
      }
    }

    public WcfEmployee Employee
    {
      get { return mEmployee; }
      private set
      {
        mEmployee = value;
        OnPropertyChanged(nameof(Employee));
      }
    }
    private WcfEmployee mEmployee;

    public DateTime IssuedTime
    {
      // Until a time is assigned, this falls back to the record's issue time.
      get { return mIssuedTime ?? IssuedTool.IssuedTime; }
      set
      {
        mIssuedTime = value; 
        OnPropertyChanged(nameof(IssuedTime));
      }
    }
    private DateTime? mIssuedTime;

    public WcfLocation Location
    {
      get { return mLocation; }
      private set
      {
        mLocation = value;
        OnPropertyChanged(nameof(Location));
      }
    }
    private WcfLocation mLocation;

    public WcfLocationGeneric LocationGeneric
    {
      get { return mLocationGeneric; }
      private set
      {
        mLocationGeneric = value;
        OnPropertyChanged(nameof(LocationGeneric));
      }
    }
    private WcfLocationGeneric mLocationGeneric;

    public string WorkOrder
    {
      // A null pending work order means the record's work order is shown, so Update with a null
      // work order reverts to it.
      get { return mWorkOrder ?? IssuedTool.WorkOrder; }
      private set
      {
        mWorkOrder = value;
        OnPropertyChanged(nameof(WorkOrder));
      }
    }
    private string mWorkOrder;

    public string WorkLocationInfoString
    {
      get
      {
        // The result is cached. When all parts are blank it caches an empty string, so it is not
        // rebuilt on every read, but callers get null.
        if (mWorkLocationInfoString == null)
        {
          mWorkLocationInfoString = FormatWorkLocationInfoString(Location, LocationGeneric, WorkOrder);
        }
        return mWorkLocationInfoString == string.Empty ? null : mWorkLocationInfoString;
      }
      set
      {
        mWorkLocationInfoString = null;
        OnPropertyChanged(nameof(WorkLocationInfoString));
      }
    }
    private string mWorkLocationInfoString;

    public static string FormatWorkLocationInfoString(WcfLocation location, WcfLocationGeneric generic, string workOrder)
    {
      return FormatWorkLocationInfoString(location?.DisplayName, generic?.DisplayName, workOrder);
    }

    /// <summary>
    /// Keeps only non-blank parts in location, generic, work order order and joins them with "/".
    /// For example, ("Bay 3", null, "WO12") gives "Bay 3/WO12".
    /// </summary>
    public static string FormatWorkLocationInfoString(string workLocationName, string genericName, string workOrder)
    {
      return
        string.Join("/", new List<string>()
        {
          workLocationName,
          genericName,
          workOrder
        }.Where(p => !string.IsNullOrWhiteSpace(p)));
    }

    public decimal AdjustedIssuedQuantity
    {
      get
      {
        // Loaded lazily from the record quantity on the first read.
        if (!mAdjustedIssuedQuantity.HasValue)
        {
          mAdjustedIssuedQuantity = IssuedTool.Quantity;
        }
        return mAdjustedIssuedQuantity.Value;
      }
      set
      {
        // Negative input becomes zero. Fractions are rounded when the issue unit is missing or
        // disallows decimals, using Math.Round's default to-even rule, so 2.5 becomes 2.
        decimal newAdjustedQuantity = Math.Max(0, value);
        if ((Tool.IssueUnit == null || !Tool.IssueUnit.AllowDecimals) && newAdjustedQuantity % 1 != 0)
        {
          newAdjustedQuantity = (int)Math.Round(newAdjustedQuantity);
        }
        if (IssuedTool.Quantity == 0)
        {
          // For a new issue, the increase over the current value is limited to QuantityAvailable.
          // For example, current 2, available 3 and requested 7 gives a difference of 5, which
          // exceeds 3, so the value becomes 5.
          if(Tool.QuantityAvailable < (newAdjustedQuantity - mAdjustedIssuedQuantity))
          {
            newAdjustedQuantity = mAdjustedIssuedQuantity.Value + Tool.QuantityAvailable;
          }
        }
        else
        {
          // For an existing issue the value can only go down. For example, record 4 and requested
          // 6 gives 4.
          newAdjustedQuantity = Math.Min(IssuedTool.Quantity, newAdjustedQuantity);
        }
        if (newAdjustedQuantity != mAdjustedIssuedQuantity)
        {
          // Evaluated before the field is overwritten, so IsChanged reflects the state before this
          // edit. Completion is true if nothing was pending before, or if the new value restores
          // the record quantity.
          var newCompletion = !IsChanged || (newAdjustedQuantity == IssuedTool.Quantity);
          mAdjustedIssuedQuantity = newAdjustedQuantity;
          OnPropertyChanged(nameof(AdjustedIssuedQuantity));
          OnPropertyChanged(nameof(QuantityToReturn));
          OnPropertyChanged(nameof(IsIssuedReturnable));
          OnPropertyChanged(nameof(IsIssuedNonReturnable));
          Tool.IssuedChange(this, newCompletion);
        }
      }
    }
    private decimal? mAdjustedIssuedQuantity;

    public decimal QuantityToIssue
    {
      // Only the amount above the record quantity is issued. Record 0 with adjusted 3 gives 3;
      // record 4 with adjusted 2 gives 0.
      get { return Math.Max(0, AdjustedIssuedQuantity - IssuedTool.Quantity); }
    }

    public decimal QuantityToReturn
    {
      get
      {
        // For a new issue, the return amount is stored separately and trimmed to the adjusted
        // quantity on each read. For an existing issue it is derived; for example, record 4 with
        // adjusted 1 gives 3.
        if (IssuedTool.Quantity == 0)
        {
          if (mQuantityToReturn > AdjustedIssuedQuantity) mQuantityToReturn = AdjustedIssuedQuantity;
          return mQuantityToReturn;
        }
        else
        {
          return Math.Max(0, IssuedTool.Quantity - AdjustedIssuedQuantity);
        }
      }
      set
      {
        // For an existing issue, the return amount is turned into a new adjusted quantity. For
        // example, record 4 with return 3 gives adjusted 1, which then passes through that
        // setter's clamps.
        if (IssuedTool.Quantity == 0)
        {
          mQuantityToReturn = Math.Max(0, Math.Min(QuantityToIssue, value));
          OnPropertyChanged(nameof(QuantityToReturn));
        }
        else
        {
          AdjustedIssuedQuantity = Math.Max(0, IssuedTool.Quantity - value);
        }
      }
    }
    private decimal mQuantityToReturn = 0;

    public ICommand QuantityIssuedUpCommand { get; }
    public ICommand QuantityIssuedDownCommand { get; }

    public bool IsChanged
    {
      get
      {
        // Employee must be non-null here. Issue times count as different only beyond a one-second
        // tolerance.
        return AdjustedIssuedQuantity != IssuedTool.Quantity ||
          IssuedTool.EmployeeId != Employee.Id ||
          IssuedTool.LocationId != Location?.Id ||
          IssuedTool.GenericId != LocationGeneric?.Id ||
          IssuedTool.WorkOrder != WorkOrder ||
          IsIssuedTimeDifferent();
      }
    }

    public bool IsIssuedTimeDifferent()
    {
      // TicksPerSecond is 10,000,000, so differences up to one second are ignored.
      return Math.Abs(IssuedTool.IssuedTime.Ticks - IssuedTime.Ticks) > TimeSpan.TicksPerSecond;
    }

    public bool IsIssued { get { return AdjustedIssuedQuantity > 0; } }

    public bool IsIssuedForEmployee(int? employeeId)
    {
      // A null employeeId matches any employee.
      return IsIssued && (employeeId == null || IssuedTool.EmployeeId == employeeId);
    }

    /// <summary>
    /// Mutates IssuedTool in place before building the update, but does not write the quantity
    /// back. After this call, the record's employee, location, generic and work order match the
    /// pending values.
    /// </summary>
    public WcfIssuedToolUpdate GetUpdate(DateTime logTime)
    {
      IssuedTool.EmployeeId = Employee.Id;
      IssuedTool.LocationId = Location?.Id;
      IssuedTool.GenericId = LocationGeneric?.Id;
      IssuedTool.WorkOrder = WorkOrder;
      // A new issue is stamped with logTime, replacing any edited time.
      if (IssuedTool.Quantity == 0)
      {
        IssuedTool.IssuedTime = logTime;
      }
      else if (IsIssuedTimeDifferent())
      {
        IssuedTool.IssuedTime = IssuedTime;
      }

      return new WcfIssuedToolUpdate(IssuedTool, Employee.Id, QuantityToIssue, QuantityToReturn);
    }

    public IssuedToolDisplay(WcfIssuedTool issuedTool, WcfEmployee employee, WcfLocation location = null, WcfLocationGeneric locationGeneric = null)
    {
      IssuedTool = issuedTool;
      Employee = employee;
      Location = location;
      LocationGeneric = locationGeneric;
      
      // Tool must be assigned before these commands or the quantity setter run, because both
      // dereference it. Up is enabled for a new issue while stock remains, or while the adjusted
      // quantity is below the record quantity.
      QuantityIssuedUpCommand = new SimpleCommand
      {
        ExecuteDelegate = (x) => { AdjustedIssuedQuantity++; },
        CanExecuteDelegate = (x) => { return (Tool.QuantityAvailable > 0 && IssuedTool.Quantity == 0) || AdjustedIssuedQuantity < IssuedTool.Quantity; }
      };
      QuantityIssuedDownCommand = new SimpleCommand
      {
        ExecuteDelegate = (x) => { AdjustedIssuedQuantity--; },
        CanExecuteDelegate = (x) => { return AdjustedIssuedQuantity > 0; }
      };
    }

    /// <summary>
    /// Compares the underlying records, not pending edits. It is true only when both are consumable
    /// and employee, location, generic, work order and exact issue time all match.
    /// </summary>
    public bool IsNotUnique(IssuedToolDisplay issuedTool)
    {
      return IssuedTool.IssueBehavior == IssueBehavior.Consumable &&
        issuedTool.IssuedTool.IssueBehavior == IssueBehavior.Consumable &&
        IssuedTool.EmployeeId == issuedTool.IssuedTool.EmployeeId &&
        IssuedTool.LocationId == issuedTool.IssuedTool.LocationId &&
        IssuedTool.GenericId == issuedTool.IssuedTool.GenericId &&
        string.Equals(IssuedTool.WorkOrder, issuedTool.IssuedTool.WorkOrder) &&
        IssuedTool.IssuedTime == issuedTool.IssuedTool.IssuedTime;
    }
  }
}
