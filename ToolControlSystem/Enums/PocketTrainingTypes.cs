/*
 * Training kinds valued 0 to 4, where Undefined = 0 is the default.
 */
namespace ToolControlSystem.Enums
{
    public enum PocketTrainingTypes
    {
        Undefined = 0,
        LegacyImport = 1,
        NewFoam = 2,
        FullDrawer = 3,
        Individual = 4
    }
}
