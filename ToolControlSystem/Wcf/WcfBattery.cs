/*
 * Carries one battery's reported state as a data contract and derives display values from it: a
 * temperature string in both scales and a charge percentage from level and capacity. LogInfo
 * flattens every data member into one semicolon-separated line. Clone builds an independent copy
 * field by field.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    [Serializable, DataContract]
    public class WcfBattery : ILoggable
    {
        [DataMember, ExcludeFromUpdateTest]
        public string SerialNumber { get; set; }

        [DataMember]
        public int Slot { get; set; }
        [DataMember]
        public bool UpsSlot { get; set; }
        [DataMember]
        public int LocationId { get; set; }
        [DataMember]
        public int ChargeLevel { get; set; }
        [DataMember]
        public int ChargeCapacity { get; set; }
        [DataMember]
        public BatteryState BatteryState { get; set; }
        [DataMember]
        public DateTime LastUpdatedTime { get; set; }
        [DataMember]
        public DateTime ManufacturingDate { get; set; }
        [DataMember]
        public double TemperatureDegF { get; set; }

        public string TemperatureDisplay
        {
            get
            {
                // Formats Fahrenheit and its Celsius conversion to one decimal each. For example,
                // 50 gives "50.0°F (10.0°C)" and 98.6 gives "98.6°F (37.0°C)".
                return $"{TemperatureDegF:0.0}°F ({(TemperatureDegF-32) * 5.0 / 9.0:0.0}°C)";
            }
        }

        public int ChargePercentage
        {
            get
            {
                // A zero capacity would divide by zero here, and a disconnected battery reports 0
                // whatever its stored level.
                if (ChargeCapacity == 0 || BatteryState == BatteryState.Disconnected)
                {
                    return 0;
                }
                else
                {
                    // Integer division truncates, so level 37 of capacity 120 gives 3700 / 120 =
                    // 30, not 30.8. The result is not clamped to 100.
                    return (100 * ChargeLevel) / ChargeCapacity;
                }
            }
        }

        public string LogInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"SerialNumber = " + SerialNumber + "; ");
            sb.Append($"{nameof(Slot)} = {Slot}; ");
            sb.Append($"{nameof(UpsSlot)} = {UpsSlot}; ");
            sb.Append($"{nameof(LocationId)} = {LocationId}; ");
            sb.Append($"{nameof(ChargeLevel)} = {ChargeLevel}; ");
            sb.Append($"{nameof(ChargeCapacity)} = {ChargeCapacity}; ");
            sb.Append($"{nameof(BatteryState)} = {BatteryState}; ");
            sb.Append($"{nameof(LastUpdatedTime)} = {LastUpdatedTime}; ");
            // The "/" in this custom format is replaced by the current culture's date separator,
            // so the output varies with culture.
            sb.Append($"ManufacturingDate = {ManufacturingDate.ToString("MM/dd/yyyy")}; ");
            sb.Append($"{nameof(TemperatureDegF)} = {TemperatureDegF:0.0}; ");
            return sb.ToString();
        }

        public WcfBattery Clone()
        {
            // Copies all ten data members. A property added to the class must also be added here,
            // or the copy keeps that property's default.
            return new WcfBattery
            {
                BatteryState = BatteryState,
                TemperatureDegF = TemperatureDegF,
                ChargeLevel = ChargeLevel,
                ChargeCapacity = ChargeCapacity,
                ManufacturingDate = ManufacturingDate,
                SerialNumber = SerialNumber,
                LastUpdatedTime = LastUpdatedTime,
                Slot = Slot,
                UpsSlot = UpsSlot,
                LocationId = LocationId
            };
        }
    }
}
