/*
 * Pairs an id with a display name. Equality and hash code use only the id, so two instances with
 * the same id and different names count as equal in sets and dictionaries. ToString returns the
 * name.
 */
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.DisplayClasses
{
  public class NameId : IScreenObject
  {
    public NameId(int id, string name)
    {
      DisplayName = name;
      Id = id;
    }

    public string DisplayName { get; }

    public int Id { get; }

    public override bool Equals(object obj)
    {
      var nameId = obj as NameId;
      if (nameId == null) return false;
      return nameId.Id == Id;
    }

    public override int GetHashCode()
    {
      return Id;
    }

    public override string ToString()
    {
      return DisplayName;
    }
  }
}
