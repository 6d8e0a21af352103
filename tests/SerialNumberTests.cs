/*
 * Checks that a valid serial number resolves to its model's part number, description, battery
 * configuration and camera count, and that an unknown model is both reported invalid and rejected
 * when looked up.
 */
using System;
using ToolControlSystem;
using ToolControlSystem.Enums;
using ToolControlSystem.LocalizedText;
using Xunit;

namespace Tests
{
    public class SerialNumberTests
    {
        [Fact]
        public void ValidSerialNumberNamesItsModel()
        {
            Assert.True(SerialNumberValidator.IsValidSerialNumber("Z12DJ001"));
            DeviceInfo info = SerialNumberValidator.GetDeviceInfoFromSerialNumber("Z12DJ001");
            Assert.Equal("L5ARC54xxx", info.DefaultPartNumber);
            Assert.Equal(GUIStrings.Model_12, info.DefaultDescription);
            Assert.Equal(BatteryControlConfig.ExternalBatteriesOnly, info.BatteryConfig);
            Assert.Equal(6, info.NumCameras);
            // Model 17 is unknown, so the look-up throws an ArgumentException instead of returning
            // null.
            Assert.False(SerialNumberValidator.IsValidSerialNumber("Z17DJ001"));
            Assert.Throws<ArgumentException>(() => SerialNumberValidator.GetDeviceInfoFromSerialNumber("Z17DJ001"));
        }
    }
}
