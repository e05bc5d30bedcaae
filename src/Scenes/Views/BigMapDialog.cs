using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library;
using Library.SystemModels;

namespace Client.Scenes.Views
{
    /// <summary>The big map, as far as its NPC list goes: the map's NPCs by category; the selected one is ringed on the map.</summary>
    public sealed class BigMapDialog : DXWindow
    {
        /// <summary>The map area stands for this many cells each way.</summary>
        public const int MapCells = 200;

        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        public MapInfo Map;
        public DXControl MapPanel;
        public BigMapSelectionControl Marker;
        public DXTabControl Tabs;
        public DXTab NPCTab;
        public List<BigMapListRow> Rows = new List<BigMapListRow>();

        public BigMapDialog()
        {
            SetClientSize(new Size(510, 300));
            MapPanel = new DXControl { Parent = this, Location = ClientArea.Location, Size = new Size(300, 300), BackColour = Color.FromArgb(30, 50, 30), Border = true, BorderColour = Color.FromArgb(99, 83, 50) };
            Marker = new BigMapSelectionControl { Parent = MapPanel, Size = new Size(15, 15), Visible = false };
            Tabs = new DXTabControl { Parent = this, Location = new Point(ClientArea.X + 305, ClientArea.Y), Size = new Size(205, 300) };
            NPCTab = new DXTab { Parent = Tabs, TabButton = { Label = { Text = CEnvir.Language.BigMapNPCTabLabel } } };
        }

        /// <summary>Lists the map's NPCs: a heading for each category that has any, then its NPCs by name.</summary>
        public void SetMap(MapInfo map)
        {
            Map = map;
            Text = map?.Description ?? string.Empty;
            foreach (BigMapListRow row in Rows) row.Dispose();
            Rows.Clear();
            Marker.Visible = false;

            foreach (IGrouping<NPCCategory, NPCInfo> group in Globals.NPCInfoList.Binding.Where(x => map != null && x.Region?.Map == map).GroupBy(x => x.Category).OrderBy(x => x.Key))
            {
                AddRow(new BigMapNPCListEntry(group.Key), group.Key.ToString());
                foreach (NPCInfo npc in group.OrderBy(x => x.NPCName)) AddRow(new BigMapNPCListEntry(npc, group.Key), npc.NPCName);
            }
        }

        private void AddRow(BigMapNPCListEntry entry, string text)
        {
            BigMapListRow row = new BigMapListRow { Parent = NPCTab, Location = new Point(2, 2 + Rows.Count * 18), Size = new Size(198, 17), Entry = entry, Heading = entry.IsHeading, DisplayText = text };
            if (!entry.IsHeading) row.MouseClick += (o, e) => Select(row);
            Rows.Add(row);
        }

        /// <summary>Selects an NPC's row and rings the NPC's place on the map.</summary>
        public void Select(BigMapListRow selected)
        {
            foreach (BigMapListRow row in Rows) row.Selected = row == selected;
            Point location = ((BigMapNPCListEntry)selected.Entry).NPC.Location;
            Marker.Location = new Point(location.X * MapPanel.Size.Width / MapCells - Marker.Size.Width / 2, location.Y * MapPanel.Size.Height / MapCells - Marker.Size.Height / 2);
            Marker.Visible = true;
        }
    }
}
