/*
 * Combinable audit categories, where Issued | Alerted is 0x5 and None means no flag, plus what an
 * audit confirmation refers to.
 */
using Common;
using System;
using System.ComponentModel;

namespace ToolControlSystem.Enums
{
    [Flags]
    [TypeConverter(typeof(AuditToolTypesLocalizedEnumConverter))]
    public enum AuditToolTypes
    {
        None = 0x0,

        Issued = 0x1,

        Statused = 0x2,

        Alerted = 0x4,

        Maintenanced = 0x8,
    }


    [TypeConverter(typeof(AuditConfirmationTypesLocalizedEnumConverter))]
    public enum AuditConfirmationTypes
    {
        /// <summary>
        /// Holds value 0, so Tool is 1 and Drawer 2; any use of None fails to compile.
        /// </summary>
        [NotLocalized]
        [Obsolete("do not remove, prevents serialization error", true)]
        None = 0,
        Tool,
        Drawer
    }
}
