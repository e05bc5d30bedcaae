/*
 * Shows the material exchanges offered on an NPC page in a scrolling table of ten reused rows,
 * with English or Polish text. SetPage binds the window to a page, empties the table and asks for
 * entries by queuing MaterialExchangeRequest. SetEntries takes the list that comes back, sorts it
 * and keeps the scroll position in range; RefreshRows then maps the scroll value onto the row
 * controls. The refresh button and SetPage both go through RequestRefresh, which queues the
 * request only while the bound page is a material-exchange dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library;
using Library.Network.ClientPackets;
using Library.SystemModels;

namespace Client.Scenes.Views
{
    public sealed class MaterialExchangeDialog : DXWindow
    {
        /// <summary>
        /// Null until SetPage is called, which keeps RequestRefresh from sending anything.
        /// </summary>
        private NPCPage _page;
        private readonly DXLabel _hintLabel;
        private readonly DXLabel _categoryHeader;
        private readonly DXLabel _itemHeader;
        private readonly DXLabel _ownedHeader;
        private readonly DXLabel _requiredHeader;
        private readonly DXLabel _rewardHeader;
        private readonly DXButton _refreshButton;
        private readonly DXVScrollBar _scrollBar;
        /// <summary>
        /// Fixed pool of VisibleRows row controls, reused for whichever entries the scroll value
        /// selects.
        /// </summary>
        private readonly MaterialExchangeRow[] _rows;

        private const int VisibleRows = 10;
        private const int RowHeight = 38;

        /// <summary>
        /// Held in the order set by SetEntries; row i shows the entry at the scroll value plus i.
        /// </summary>
        private List<ClientMaterialExchangeInfo> _entries = new List<ClientMaterialExchangeInfo>();

        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        public MaterialExchangeDialog()
        {
            // Height is 10 rows of 38 px plus 95 px for the hint, headers and margins: 475 px.
            SetClientSize(new Size(760, VisibleRows * RowHeight + 95));

            _hintLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Location = new Point(12, RowHeight),
                Size = new Size(620, 34),
                ForeColour = Color.Silver,
                DrawFormat = TextFormatFlags.WordBreak | TextFormatFlags.VerticalCenter,
                IsControl = false
            };

            _refreshButton = new DXButton
            {
                Parent = this,
                Location = new Point(650, RowHeight + 5),
                Size = new Size(90, SmallButtonHeight),
                ButtonType = ButtonType.SmallButton
            };
            _refreshButton.MouseClick += (o, e) => RequestRefresh();

            _categoryHeader = MakeHeader(new Point(12, 82), new Size(105, 20));
            _itemHeader = MakeHeader(new Point(120, 82), new Size(190, 20));
            _ownedHeader = MakeHeader(new Point(315, 82), new Size(70, 20));
            _requiredHeader = MakeHeader(new Point(388, 82), new Size(70, 20));
            _rewardHeader = MakeHeader(new Point(463, 82), new Size(175, 20));

            // VisibleSize and MaxValue are counted in entries, not pixels, so the scroll value is
            // the index of the first shown entry.
            _scrollBar = new DXVScrollBar
            {
                Parent = this,
                Location = new Point(741, 104),
                Size = new Size(14, VisibleRows * RowHeight),
                VisibleSize = VisibleRows,
                Change = 3
            };
            _scrollBar.ValueChanged += (o, e) => RefreshRows();

            _rows = new MaterialExchangeRow[VisibleRows];
            for (int i = 0; i < _rows.Length; i++)
            {
                _rows[i] = new MaterialExchangeRow
                {
                    Parent = this,
                    Location = new Point(10, 104 + i * RowHeight)
                };
                // Wheeling over any row scrolls the list, not only over the bar itself.
                _rows[i].MouseWheel += _scrollBar.DoMouseWheel;
            }

            RefreshLanguage();
        }

        private DXLabel MakeHeader(Point location, Size size)
        {
            return new DXLabel
            {
                Parent = this,
                Location = location,
                Size = size,
                AutoSize = false,
                ForeColour = Constants.PrimaryColour,
                Font = new Font(Config.FontName, CEnvir.FontSize(8F), FontStyle.Bold),
                DrawFormat = TextFormatFlags.Left | TextFormatFlags.VerticalCenter,
                IsControl = false
            };
        }

        /// <summary>
        /// Returns the Polish text only when Config.Language is exactly "Polish"; any other setting
        /// gets English.
        /// </summary>
        private static string L(string english, string polish) => Config.Language == "Polish" ? polish : english;

        /// <summary>
        /// The table is emptied and scrolled to the top before the request, so rows from an earlier
        /// page are hidden until SetEntries supplies new data.
        /// </summary>
        public void SetPage(NPCPage page)
        {
            _page = page;
            _entries.Clear();
            _scrollBar.Value = 0;
            RefreshRows();
            RequestRefresh();
        }

        public void SetEntries(List<ClientMaterialExchangeInfo> list)
        {
            // A null list becomes empty; entries sort by SortOrder, then Category, then item name
            // (entries without ItemInfo sort as an empty name), then RequiredAmount.
            _entries = (list ?? new List<ClientMaterialExchangeInfo>())
                .OrderBy(x => x.SortOrder)
                .ThenBy(x => x.Category)
                .ThenBy(x => x.ItemInfo?.ItemName ?? string.Empty)
                .ThenBy(x => x.RequiredAmount)
                .ToList();

            _scrollBar.MaxValue = _entries.Count;
            // Keeps the last page full, e.g. with 25 entries and a value of 20 the value drops to
            // 15 so rows show entries 15 to 24; with 4 entries it becomes 0.
            if (_scrollBar.Value > Math.Max(0, _entries.Count - VisibleRows))
                _scrollBar.Value = Math.Max(0, _entries.Count - VisibleRows);
            RefreshRows();
        }

        private void RequestRefresh()
        {
            // Only sends for a bound material-exchange page, so the refresh button does nothing
            // before SetPage or for other page types.
            if (_page == null || _page.DialogType != NPCDialogType.MaterialExchange) return;
            CEnvir.Enqueue(new MaterialExchangeRequest());
        }

        private void RefreshRows()
        {
            for (int i = 0; i < _rows.Length; i++)
            {
                // With a scroll value of 15 and 25 entries, rows 0 to 9 show entries 15 to 24;
                // with 4 entries, rows 4 to 9 are hidden.
                int index = _scrollBar.Value + i;
                if (index < 0 || index >= _entries.Count)
                {
                    // Clearing Info as well as hiding the row drops any reference to an entry that
                    // has scrolled out of range.
                    _rows[i].Info = null;
                    _rows[i].Visible = false;
                    continue;
                }

                _rows[i].Info = _entries[index];
                _rows[i].Visible = true;
            }
        }

        /// <summary>
        /// Re-sets every fixed caption, including each row's own text, so it can be called again
        /// after Config.Language changes.
        /// </summary>
        public void RefreshLanguage()
        {
            TitleLabel.Text = L("Material Exchange", "Wymiana materiałów");
            _hintLabel.Text = L("Exchange monster materials, old buffs and torches using the server's existing collector rates. The button is enabled only when you own the required amount.",
                                "Wymieniaj materiały z potworów, stare buffy i pochodnie według istniejących przeliczników Collectora. Przycisk działa tylko, gdy masz wymaganą ilość.");
            _refreshButton.Label.Text = L("Refresh", "Odśwież");
            _categoryHeader.Text = L("Category", "Kategoria");
            _itemHeader.Text = L("Material", "Materiał");
            _ownedHeader.Text = L("Owned", "Masz");
            _requiredHeader.Text = L("Need", "Wymagane");
            _rewardHeader.Text = L("Reward", "Nagroda");
            foreach (var row in _rows ?? Array.Empty<MaterialExchangeRow>()) row.RefreshLanguage();
        }
    }
}
