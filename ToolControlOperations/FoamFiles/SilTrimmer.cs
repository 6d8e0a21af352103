using System.Collections.Generic;
using System.Linq;

namespace ToolControlOperations.FoamFiles
{
    public class SilTrimmer
    {
        /// <summary>
        /// An item that extends past the back of a drawer will fall on the table
        /// </summary>
        /// <param name="foamItem"></param>
        /// <param name="trimLineFoampoints"></param>
        /// <returns></returns>
        public static bool TrimItemBehindFoamPointDepth(FoamFileItem foamItem, int trimLineFoampoints)
        {
            // maxDepth is the number of silhouette rows above the line. If it is zero or less,
            // nothing is cut.
            int maxDepth = trimLineFoampoints - foamItem.Silhouette.Ulc.Y;
            //item is before min value being trimmed, ignore it
            //items at min value being trimmed
            if (maxDepth > 0)
            {
                //item fits entirely after min value
                if (maxDepth < foamItem.Silhouette.Height)
                {
                    foamItem.Silhouette.Height -= maxDepth;
                    // The first remaining row sits on the trim line.
                    foamItem.Silhouette.ApplyAdjustment(new XY(0, maxDepth));
                    foamItem.Silhouette.RunCodes.RemoveRange(0, maxDepth);
                }
                else //entire item fits before max value being trimmed
                {
                    foamItem.Silhouette.Height = 0;
                    foamItem.Silhouette.RunCodes.Clear(); //silhouette is empty, take it out of the list we expect the drawer item to disappear
                    return true;
                }
            }
            return false;
        }

        public static void TrimFoamItemsInBackOfDrawer(List<FoamFileItem> foamItems, int backLineFoamPoints)
        {
            List<FoamFileItem> deleteFoamItems = new List<FoamFileItem>();
            foreach (var foamItem in foamItems)
            {
                var emptied = TrimItemBehindFoamPointDepth(foamItem, backLineFoamPoints);
                if(emptied)
                    deleteFoamItems.Add(foamItem); //since we are enumerating items we cannot delete things yet. 
            }

            // An emptied item of tool type is treated as an error and throws before anything is
            // removed. Only non-tool items are dropped.
            var deletedItemsWithSNumbers = deleteFoamItems.Where(ci => ci.IsToolType()).ToList();

            if (deletedItemsWithSNumbers.Count > 0)
                throw new System.Exception();

            //delete anything removed from the list because it was behind the drawer
            foreach (var deleteItem in deleteFoamItems.Where(ci => !ci.IsToolType()))
                foamItems.Remove(deleteItem);
        }
    }
}
