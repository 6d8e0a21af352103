/*
 * Flags where the needed bits sit at 0x01 and 0x02 and the declined bits sit at 0x10 and 0x20.
 */
using System;

namespace ToolControlSystem.Enums
{
    [Flags]
    public enum VerificationStatusInfo
    {
        None                    = 0x0000,
        IssueNeeded             = 0x0001,
        ReturnNeeded            = 0x0002,
        /// <summary>
        /// IssueNeeded | ReturnNeeded is 1 | 2, which is 3. AND with this mask to test for either
        /// need.
        /// </summary>
        NeededMask              = 0x0003,
        IssueDeclined           = 0x0010,
        ReturnDeclined          = 0x0020,
    }
}
