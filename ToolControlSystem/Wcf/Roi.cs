/*
 * Serializable data contracts for a rectangular region, given as an upper-left corner and a size,
 * and for a request naming a tool and an event time. The region can log itself, compare its
 * geometry with another region and widen itself in place.
 */
using System;
using System.Runtime.Serialization;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
  [Serializable]
  [DataContractAttribute]
  public class WcfRoi : ILoggable
  {
    const int MINIMUM_DEVICE_ROI_DIMENSION = 40;

    [DataMemberAttribute]
    public int ID { get; set; }
    [DataMemberAttribute]
    public int X { get; set; }
    [DataMemberAttribute]
    public int Y { get; set; }
    [DataMemberAttribute]
    public int Width { get; set; }
    [DataMemberAttribute]
    public int Height { get; set; }

    public string LogInfo()
    {
      return String.Format("ID {0} ULC <{1}, {2}> SIZE {3} x {4}",
                           ID, X, Y, Width, Height);
    }

    /// <summary>
    /// ID is not compared, only the rectangle.
    /// </summary>
    public bool IsMatch(WcfRoi other)
    {
      return (X == other.X && Y == other.Y && Width == other.Width && Height == other.Height);
    }

    /// <summary>
    /// A side under 40 becomes 40, and its start moves back by half the shortfall, using integer
    /// division and clamped at 0. For example, X 10 and Width 30 give X 5 and Width 40, while X 2
    /// would give -3 and so becomes 0.
    /// </summary>
    public void ExpandForVisibilityDevice()
    {
      if (Width < MINIMUM_DEVICE_ROI_DIMENSION)
      {
        int adjustAmount = MINIMUM_DEVICE_ROI_DIMENSION - Width;
        X -= adjustAmount / 2;
        if (X < 0) { X = 0; }
        Width = MINIMUM_DEVICE_ROI_DIMENSION;
      }
      if (Height < MINIMUM_DEVICE_ROI_DIMENSION)
      {
        int adjustAmount = MINIMUM_DEVICE_ROI_DIMENSION - Height;
        Y -= adjustAmount / 2;
        if (Y < 0) { Y = 0; }
        Height = MINIMUM_DEVICE_ROI_DIMENSION;
      }
    }
  }

  [DataContractAttribute]
  public class WcfRoiRequest
  {
    [DataMemberAttribute]
    public int ToolId;
    [DataMemberAttribute]
    public DateTime EventTime;
  }
}
