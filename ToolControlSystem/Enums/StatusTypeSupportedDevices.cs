/*
 * Each device kind holds one bit, so kinds combine with bitwise OR.
 */
using System;

namespace ToolControlSystem.Enums
{
    [Flags]
    public enum StatusTypeSupportedDevices
    {
        None        = 0x0000,
        ToolboxTool = 0x0001,
        Toolbox     = 0x0002,
        RfidLockerTool = 0x0004,
        RfidLocker  = 0x0008,
        ToolCribTool = 0x0010,
        ToolCrib    = 0x0020,
        /// <summary>
        /// 0x3F is 1+2+4+8+16+32, with every single flag above set.
        /// </summary>
        All         = 0x003F
    }
}
