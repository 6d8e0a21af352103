/*
 * Holds one pocket's fixed ID, plus a tolerance and part number that callers can change later.
 */
namespace ToolControlSystem.Wcf
{
    public class PocketDetectionCache
    {
        public int PocketID { get; }
        public int Tolerance { get; set; }
        public string? PartNumber { get; set; }

        public PocketDetectionCache(int pocketId)
        { 
            PocketID = pocketId;
        }
    }
}
