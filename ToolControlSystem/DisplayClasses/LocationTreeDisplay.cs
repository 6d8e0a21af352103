/*
 * Holds one location as a tree node, copied once at construction, with Enabled as the only
 * settable property. It implements PropertyChanged, but nothing in this class calls
 * OnPropertyChanged; the protected virtual method is left for subclasses.
 */
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;
using ToolControlSystem.Wcf;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ToolControlSystem.DisplayClasses
{
  public class LocationTreeDisplay : INotifyPropertyChanged, IScreenObject
  {
    public string DisplayName
    {
      get { return Name; }
    }

    public string Name { get; }
    public int Id { get; }

    public int ParentId { get; }

    public bool Enabled { get; set; }

    public LocationTypes LocationType { get; }

    public string CustomerId { get; }

    public bool Deactivated { get; }

    public LocationTreeDisplay(int id, string name, int parentId, LocationTypes type, string customerId, bool deactivated = false)
    {
      Id = id;
      Name = name;
      ParentId = parentId;
      LocationType = type;
      CustomerId = customerId;
      Deactivated = deactivated;
    }

    /// <summary>
    /// Copies from a WcfLocation. Without a parent the ParentId is -1, and Deactivated is always
    /// false on this path.
    /// </summary>
    public LocationTreeDisplay(WcfLocation location, int parentId = -1) : this(location.Id, location.DisplayName, parentId, location.LocationType, location.CustomerId) 
    {}

    /// <summary>
    /// Tool crib and tool crib sub nodes start collapsed; every other type starts expanded.
    /// </summary>
    public virtual bool InitiallyExpanded() { return LocationType != LocationTypes.ToolCrib && LocationType != LocationTypes.ToolCribSub; }

    #region Property Changed
    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion
  }
}
