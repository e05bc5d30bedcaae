/*
 * Groups ground items into piles and matches item names against a highlight setting. Build links
 * any two items whose cells are at most two apart on each axis, and the links chain, using
 * union-find over item indices. For each pile it then picks a representative, an anchor and a
 * display order. It indexes every pile by object ID and by cell for later lookups. ItemHighlights
 * re-parses the comma-separated setting only when the setting string changes.
 */
using Client.Envir;
using Client.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Client
{
    namespace Models
    {
        internal sealed class GroundLootPiles
        {
            /// <summary>
            /// Both dx and dy run from -2 to 2, so the search area is a 5x5 square. (0,0) and (2,2)
            /// join directly, while (0,0) and (4,0) join only through a third item such as (2,0).
            /// </summary>
            private const int JoinRadius = 2;
            private readonly Dictionary<uint, Pile> byObject = new Dictionary<uint, Pile>();
            private readonly Dictionary<System.Drawing.Point, Pile> byLocation = new Dictionary<System.Drawing.Point, Pile>();
            private readonly List<Pile> groups = new List<Pile>();

            public IReadOnlyList<Pile> Groups => groups;

            public void Clear()
            {
                byObject.Clear();
                byLocation.Clear();
                groups.Clear();
            }

            /// <summary>
            /// Every call starts from scratch, so null or empty input leaves no piles and no
            /// lookups.
            /// </summary>
            public void Build(IReadOnlyList<ItemObject> items)
            {
                Clear();
                if (items == null || items.Count == 0) return;

                // Join overlapping visual stacks.
                int[] parent = new int[items.Count];
                for (int i = 0; i < items.Count; i++) parent[i] = i;

                Dictionary<System.Drawing.Point, List<int>> cells = new Dictionary<System.Drawing.Point, List<int>>();
                // Each item is compared only with items already placed in cells, and is added to
                // its own cell after the scan, so each pair is checked once.
                for (int i = 0; i < items.Count; i++)
                {
                    System.Drawing.Point p = items[i].CurrentLocation;
                    for (int dy = -JoinRadius; dy <= JoinRadius; dy++)
                        for (int dx = -JoinRadius; dx <= JoinRadius; dx++)
                        {
                            System.Drawing.Point near = new System.Drawing.Point(p.X + dx, p.Y + dy);
                            List<int> others;
                            if (!cells.TryGetValue(near, out others)) continue;
                            foreach (int other in others) Union(i, other, ref parent);
                        }

                    List<int> own;
                    if (!cells.TryGetValue(p, out own))
                    {
                        own = new List<int>();
                        cells[p] = own;
                    }

                    own.Add(i);
                }

                // Items that share the same union-find root form one pile. The root index is only
                // a dictionary key.
                Dictionary<int, List<ItemObject>> grouped = new Dictionary<int, List<ItemObject>>();
                for (int i = 0; i < items.Count; i++)
                {
                    int root = Find(i, ref parent);
                    List<ItemObject> list;
                    if (!grouped.TryGetValue(root, out list))
                    {
                        list = new List<ItemObject>();
                        grouped[root] = list;
                    }

                    list.Add(items[i]);
                }

                foreach (List<ItemObject> group in grouped.Values)
                {
                    // The representative has the highest VisualPriority, and ties go to the lowest
                    // ObjectID. IsRepresentative relies on this choice.
                    ItemObject representative = group
                        .OrderByDescending(x => x.VisualPriority)
                        .ThenBy(x => x.ObjectID)
                        .First();

                    // The anchor is the item nearest the pile's mean position. For (0,0), (1,0)
                    // and (4,0) the mean X is about 1.67, the squared distances are about 2.78,
                    // 0.44 and 5.44, so (1,0) is the anchor.
                    double avgX = group.Average(x => x.CurrentLocation.X);
                    double avgY = group.Average(x => x.CurrentLocation.Y);
                    ItemObject anchor = group
                        .OrderBy(x => Math.Pow(x.CurrentLocation.X - avgX, 2) + Math.Pow(x.CurrentLocation.Y - avgY, 2))
                        .ThenByDescending(x => x.VisualPriority)
                        .ThenBy(x => x.ObjectID)
                        .First();

                    List<ItemObject> ordered = group
                        .OrderByDescending(x => x.VisualPriority)
                        .ThenBy(x => x.Name, StringComparer.OrdinalIgnoreCase)
                        .ThenBy(x => x.ObjectID)
                        .ToList();

                    Pile pile = new Pile(anchor, representative, ordered);
                    groups.Add(pile);
                    // Items on the same cell are at distance zero and always share a pile, so
                    // overwriting a byLocation entry never points to a different pile.
                    foreach (ItemObject item in group)
                    {
                        byObject[item.ObjectID] = pile;
                        byLocation[item.CurrentLocation] = pile;
                    }
                }
            }

            public bool IsRepresentative(uint objectID)
            {
                Pile pile;
                // An unknown ID gives false, as does an ID that belongs to a pile but is not its
                // representative.
                return byObject.TryGetValue(objectID, out pile) && pile.Representative.ObjectID == objectID;
            }

            public bool TryGetPile(uint objectID, out Pile pile) => byObject.TryGetValue(objectID, out pile);
            public bool TryGetPile(System.Drawing.Point location, out Pile pile) => byLocation.TryGetValue(location, out pile);

            /// <summary>
            /// Path halving points each visited node at its grandparent, which shortens later
            /// lookups without recursion.
            /// </summary>
            private static int Find(int x, ref int[] parent)
            {
                while (parent[x] != x)
                {
                    parent[x] = parent[parent[x]];
                    x = parent[x];
                }
                return x;
            }

            private static void Union(int a, int b, ref int[] parent)
            {
                int ar = Find(a, ref parent);
                int br = Find(b, ref parent);
                // The second item's root is attached under the first item's root, and nothing is
                // done when they already share a root.
                if (ar != br) parent[br] = ar;
            }

            /// <summary>
            /// A pile does not change after it is built. Its Items list is sorted by priority, then
            /// by name ignoring case, then by ID.
            /// </summary>
            internal sealed class Pile
            {
                public ItemObject Anchor { get; }
                public ItemObject Representative { get; }
                public IReadOnlyList<ItemObject> Items { get; }

                public Pile(ItemObject anchor, ItemObject representative, IReadOnlyList<ItemObject> items)
                {
                    Anchor = anchor;
                    Representative = representative;
                    Items = items;
                }
            }
        }

        internal static class ItemHighlights
        {
            private static readonly HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            /// <summary>
            /// The last setting string that was parsed. Comparing against it avoids splitting the
            /// setting on every call.
            /// </summary>
            private static string settings;

            public static bool Contains(string name)
            {
                if (settings != Config.HighlightedItems)
                {
                    settings = Config.HighlightedItems;
                    names.Clear();
                    foreach (string item in (settings ?? string.Empty).Split(','))
                        if (!string.IsNullOrWhiteSpace(item)) names.Add(item.Replace(" ", ""));
                }
                // Spaces are removed on both sides, so "Gold Ring" matches an entry written as
                // "GoldRing". A null name or an empty set always gives false.
                return names.Count > 0 && name != null && names.Contains(name.Replace(" ", ""));
            }
        }
    }
}
