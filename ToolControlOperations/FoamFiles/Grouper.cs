using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ToolControlOperations.FoamFiles
{
    /// <summary>
    /// Gathers foam items into groups that are aligned together: items whose windows lie within
    /// the grouping reach of one another, directly or through other items, form one group.
    /// </summary>
    public static class Grouper
    {
        public static List<List<FoamFileItem>> CreateGroups(List<FoamFileItem> foamItems, int groupingReach)
        {
            var groupOf = Enumerable.Range(0, foamItems.Count).ToArray();
            int Root(int i) => groupOf[i] == i ? i : groupOf[i] = Root(groupOf[i]);

            for (int i = 0; i < foamItems.Count; i++)
            {
                for (int j = i + 1; j < foamItems.Count; j++)
                {
                    if (Gap(foamItems[i].Silhouette, foamItems[j].Silhouette) <= groupingReach)
                    {
                        groupOf[Root(j)] = Root(i);
                    }
                }
            }
            return Enumerable.Range(0, foamItems.Count)
                .GroupBy(Root)
                .Select(group => group.Select(i => foamItems[i]).ToList())
                .ToList();
        }

        /// <summary>
        /// Points between two windows along the axis where they are furthest apart; 0 or less when
        /// they touch or overlap.
        /// </summary>
        private static int Gap(SilData a, SilData b)
        {
            int gapX = Math.Max(b.Ulc.X - (a.Ulc.X + a.Width), a.Ulc.X - (b.Ulc.X + b.Width));
            int gapY = Math.Max(b.Ulc.Y - (a.Ulc.Y + a.Height), a.Ulc.Y - (b.Ulc.Y + b.Height));
            return Math.Max(gapX, gapY);
        }

        public static string GetLogInfoGroupMembersBeforeTune(int groupNumber, int groupCount, List<FoamFileItem> group)
        {
            var sb = new StringBuilder();
            sb.AppendLine($"Group {groupNumber} of {groupCount}: {group.Count} items");
            foreach (var item in group)
            {
                var sil = item.Silhouette;
                sb.AppendLine($"   {item.LogInfo()}window <{sil.Ulc.X}, {sil.Ulc.Y}> ({sil.Width} x {sil.Height})");
            }
            return sb.ToString();
        }
    }
}
