namespace ToolControlSystem.Enums
{
    /// <summary>
    /// NOTE: whenever an item is added here its corresponding POCO type in Common must also be added in methods listed below.
    /// <br></br>- Local Database: AddNewPendingUpdate
    /// <br></br>- Local Database: AddNewPendingUpdateInternal
    /// <br></br>- Local Service: SavePendingUpdate
    /// <br></br>- ToolControl Framework Document model: DocumentModel.PostExistingObject
    /// <br></br>- ToolControl Framework Document model: DocumentModel.PostNewObject
    /// </summary>
    public enum PendingUpdateTypes
    {
        /// <summary>
        /// Values are explicit, so reordering members never renumbers them; each kind sits on its
        /// own 0x0100 step.
        /// </summary>
        LocationGeneric                 = 0x0100,
        LocationTemplate                = 0x0200,        
        LocalFileServer                 = 0x0300,
        Profile                         = 0x0400,
        ProfilesGranting                = 0x0500,
        Shift                           = 0x0600,
        MaintenanceType                 = 0x0700,
        StatusType                      = 0x0800,
        /// <summary>
        /// Both Certification and Group changes require revised Employees to be sent after
        /// processing.
        /// </summary>
        Certification                   = 0x0900,   // NOTE: must send revised Employees after processing.
        Unit                            = 0x0a00,
        Verification                    = 0x0b00,
        Location                        = 0x0c00,
        /// <summary>
        /// AuditType and Device use 0x0c40 and 0x0c80 to fit between Location (0x0c00) and Group
        /// (0x0d00) without renumbering either neighbour.
        /// </summary>
        AuditType                       = 0x0c40,
        Device                          = 0x0c80,
        Group                           = 0x0d00,   // NOTE: must send revised Employees after processing.
        Employee                        = 0x0e00,
        MasterTool                      = 0x0f00,
        /// <summary>
        /// 0x0f3c stays below DefaultTool at 0x1000, so the values remain in ascending order.
        /// </summary>
        MasterToolKit                   = 0x0f3c,
        DefaultTool                     = 0x1000,
        Parameters                      = 0x1100,
        ScheduledReport                 = 0x1200,
        DrawerTraining                  = 0x1280,
        PocketSignature                 = 0x12c0,
        Tool                            = 0x1300,
        LocationContact                 = 0x1500,
        LocationTree                    = 0x1600,
        Session                         = 0x1700,
        ToolIssue                       = 0x1800,
        ToolStatus                      = 0x1900,
        ToolQuantityChange              = 0x1a00,
        ToolMaintenanceChange           = 0x1b00,
        ToolPocketChange                = 0x1c00,
        BatteryStatus                   = 0x1d00,
        KitToolChange                   = 0x1e00,
        /// <summary>
        /// ToolRelease and ToolRequest sit at 0x1e1c and 0x1e9c, inside the 0x1e00 block and still
        /// ascending.
        /// </summary>
        ToolRelease                     = 0x1e1c,
        ToolRequest                     = 0x1e9c,
    }
}
