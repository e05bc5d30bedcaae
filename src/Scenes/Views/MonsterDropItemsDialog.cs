/*
 * Shows, in a window, the drop table entries for one monster, nine rows at a time. Bind keeps only
 * the global drop entries for that monster, sorts them by item name ignoring case, resets the
 * scroll bar and calls RefreshList. RefreshList uses the scroll value to pick which entries go
 * into the nine prebuilt rows by setting each row's DropInfo. Each row rebuilds its item cell and
 * labels when DropInfo is set, turning the stored chance into a percentage and, when the user has
 * a positive Drops stat, a boosted percentage too. Scrolling with the bar or the mouse wheel over
 * a row reruns RefreshList on the same list.
 */
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library;
using Library.SystemModels;

namespace Client.Scenes.Views;

public sealed class MonsterDropItemsDialog : DXWindow
{
    /// <summary>
    /// Nine reused rows, matching the scroll bar's VisibleSize of 9; only their DropInfo changes as
    /// the list scrolls.
    /// </summary>
    private readonly MonsterDropItemRow[] _rows;
    private readonly DXVScrollBar _scroll;

    /// <summary>
    /// Null until the first Bind, so RefreshList returns early for scroll events that arrive before
    /// any monster is bound.
    /// </summary>
    private List<DropInfo> _results;
    
    public override WindowType Type => WindowType.None;
    public override bool CustomSize => false;
    public override bool AutomaticVisibility => true;
    
    public MonsterDropItemsDialog()
    {
        TitleLabel.Text = CEnvir.Language.MonsterDropItemsTitle;
        
        SetClientSize(new Size(485, 551));

        DXControl header = new DXControl { Parent = this, Location = new Point(ClientArea.X + 8, ClientArea.Y + 6), Size = new Size(ClientArea.Width - 16, 20) };
        {
            _ = new DXLabel { Parent = header, Text = CEnvir.Language.MonsterDropItemsColumnItemName, ForeColour = Color.Gold, Location = new Point(50, 0), Size = new Size(130, 20) };
            _ = new DXLabel { Parent = header, Text = CEnvir.Language.MonsterDropItemsColumnAmount, ForeColour = Color.Gold, Location = new Point(210, 0), Size = new Size(60, 20) };
            _ = new DXLabel { Parent = header, Text = CEnvir.Language.MonsterDropItemsColumnChance, ForeColour = Color.Gold, Location = new Point(295, 0), Size = new Size(70, 20) };
            _ = new DXLabel { Parent = header, Text = CEnvir.Language.MonsterDropItemsColumnDropType, ForeColour = Color.Gold, Location = new Point(395, 0), Size = new Size(90, 20) };
        }

        // Starts just below the header strip and spans the rest of the client area; VisibleSize is
        // kept equal to the number of rows.
        _scroll = new DXVScrollBar { Parent = this, Location = new Point(ClientArea.Right - 14, ClientArea.Y + 26), Size = new Size(14, ClientArea.Height - 30), VisibleSize = 9, Change = 3 };
        _scroll.ValueChanged += (s, e) => RefreshList();

        _rows = new MonsterDropItemRow[9];
        for (int i = 0; i < _rows.Length; i++)
        {
            _rows[i] = new MonsterDropItemRow { Parent = this, Location = new Point(ClientArea.X + 8, ClientArea.Y + 26 + (i * 56)) };
            // Wheel events over a row are passed to the scroll bar, so the list scrolls even while
            // the pointer is over a row and not over the bar.
            _rows[i].MouseWheel += _scroll.DoMouseWheel;
        }
    }

    public void Bind(MonsterInfo monster)
    {
        // A new list on each call keeps the previous monster's entries out; the scroll is zeroed
        // first so the first row shows the first entry.
        _results = new List<DropInfo>();
        _scroll.MaxValue = 0;
        _scroll.Value = 0;
        
       foreach (DropInfo dropInfo in Globals.DropInfoList.Binding)
       {
           // Compares references, so only entries holding this same MonsterInfo object are kept.
           if (dropInfo.Monster != monster) continue;
           _results.Add(dropInfo);
       }
        
       // Sorted by name with case ignored, so "bone" and "Bone" sort together, and "Bone" comes
       // before "Candle".
       _results.Sort((a, b) => string.Compare(a.Item.ItemName, b.Item.ItemName, StringComparison.OrdinalIgnoreCase));
       
        RefreshList();
        
        Visible = true;
        TitleLabel.Text = string.Format(CEnvir.Language.MonsterDropItemsDropsFromTitle, monster.MonsterName);
    }
    
    private void RefreshList()
    {
        if (_results == null) return;
        
        // The maximum is the full entry count, so the bar's range tracks how many results can
        // scroll into view.
        _scroll.MaxValue = _results.Count;

        for (int i = 0; i < _rows.Length; i++)
        {
            // The scroll value is an offset into the results; at Value 3, row 0 shows result 3 and
            // row 8 shows result 11.
            int index = i + _scroll.Value;
            // Rows past the end are cleared and hidden; with 5 results and Value 0, rows 5 to 8
            // are hidden.
            if (index >= _results.Count)
            {
                _rows[i].DropInfo = null;
                _rows[i].Visible = false;
                continue;
            }
            
            _rows[i].DropInfo = _results[index];
            _rows[i].Visible = true;
        }
    }
}

public sealed class MonsterDropItemRow : DXControl
{
    public DXItemCell ItemCell;
    public DXLabel NameLabel, CountLabel, ChanceLabel, EffectiveLabel, DropTypeLabel, BonusLabel;
    
    #region Selected

    private bool _selected;
    public bool Selected
    {
        get => _selected;
        set
        {
            // Only real changes recolour the row, so assigning the same value again does nothing.
            if (_selected == value) return;

            _selected = value;

            OnSelectedChanged();
        }
    }

    #endregion

    #region DropInfo

    private DropInfo _dropInfo;
    public DropInfo DropInfo
    {
        get => _dropInfo;
        set
        {
            // No equality check, so assigning the same entry again still rebuilds the labels on
            // each RefreshList pass.
            _dropInfo = value;

            OnDropInfoChanged();
        }
    }

    #endregion
    
    public MonsterDropItemRow()
    {
        Size = new Size(460, 76);
        DrawTexture = true;
        BackColour = Color.FromArgb(25, 20, 00);
        Visible = false;
        
        // A one-slot read-only grid lets the cell hold a single item just for display.
        ItemCell = new DXItemCell { Parent = this, Location = new Point(6, 8), FixedBorder = true, Border = true, ReadOnly = true, ItemGrid = new ClientUserItem[1], Slot = 0, FixedBorderColour = true };

        NameLabel = new DXLabel { Parent = this, Location = new Point(50, 22), ForeColour = Color.White, IsControl = false };
        CountLabel = new DXLabel { Parent = this, Location = new Point(220, 22), ForeColour = Color.White, IsControl = false };
        ChanceLabel = new DXLabel { Parent = this, Location = new Point(265, 12), ForeColour = Color.White, IsControl = false };
        BonusLabel = new DXLabel { Parent = this, Location = new Point(265, 28), ForeColour = Color.Gray, IsControl = false };
        EffectiveLabel = new DXLabel { Parent = this, Location = new Point(265, 44), ForeColour = Color.Silver, IsControl = false };
        DropTypeLabel = new DXLabel { Parent = this, Location = new Point(395, 22), ForeColour = Color.White, IsControl = false };
    }
    
    private void OnSelectedChanged()
    {
        BackColour = Selected ? Color.FromArgb(80, 80, 125) : Color.FromArgb(25, 20, 00);
        ItemCell.BorderColour = Selected ? Color.FromArgb(198, 166, 99) : Color.FromArgb(99, 83, 50);
    }
    
    private void OnDropInfoChanged()
    {
        // A null entry hides the row and resets its labels to dashes.
        Visible = DropInfo != null;
        if (DropInfo == null)
        {
            ItemCell.Item = null;
            NameLabel.Text = "-";
            CountLabel.Text = "-";
            ChanceLabel.Text = "-";
            EffectiveLabel.Text = "";
            DropTypeLabel.Text = "-";
            return;
        }
        
        // A display copy with quantity 1; the dropped amount is shown separately in CountLabel.
        ItemCell.Item = new ClientUserItem(DropInfo.Item, 1);
        ItemCell.RefreshItem();
        UpdateInfo();
    }

    private void UpdateInfo()
    {
        if (DropInfo == null) return;
        
        NameLabel.Text = DropInfo.Item.ItemName;
        CountLabel.Text = DropInfo.Amount.ToString("#,##0");
        
        // Base chance
        double baseChance = 100.0 / DropInfo.Chance;
        // Chance is read as one in N: Chance 4 gives 25%, Chance 300 gives 0.333 shown as "0.33%",
        // and Chance 20000 gives 0.005 shown as "0.005%".
        string basePercent = baseChance >= 1.0 ? $"{baseChance:0.#}%" : baseChance >= 0.01 ? $"{baseChance:0.00}%" : $"{baseChance:0.000}%";
        ChanceLabel.Text = string.Format(CEnvir.Language.MonsterDropItemsBaseChanceFormat, basePercent);
        
        // Player adjusted chance
        double bonus = GameScene.Game?.User?.Stats[Stat.Drops] ?? 0;
        // The bonus comes from the user's Drops stat, or 0 when there is no game or user. A bonus
        // of 20 turns 0.5% into 0.5 × 1.2 = 0.6%.
        if (bonus > 0)
        {
            double modified = baseChance * (1 + bonus / 100.0);
            EffectiveLabel.Text = string.Format(CEnvir.Language.MonsterDropItemsRealChanceFormat, modified >= 0.01 ? $"{modified:0.00}%" : $"{modified:0.000}%");
            BonusLabel.Text = string.Format(CEnvir.Language.MonsterDropItemsYourDropRateFormat, bonus);
            EffectiveLabel.Visible = true;
            BonusLabel.Visible = true;
        }
        else
        {
            EffectiveLabel.Visible = false;
            BonusLabel.Visible = false;
        }
        
        // PartOnly picks which of the two drop type texts to show.
        DropTypeLabel.Text = DropInfo.PartOnly ? CEnvir.Language.MonsterDropItemsPartDrop : CEnvir.Language.MonsterDropItemsFullDrop;

        // The name colour follows the item's rarity, and any rarity not listed falls back to
        // white.
        switch (DropInfo.Item.Rarity)
        {
            case Rarity.Common:
                NameLabel.ForeColour = Color.FromArgb(198, 166, 99); //Copper
                break;
            case Rarity.Superior:
                NameLabel.ForeColour = Color.LightGreen;
                break;
            case Rarity.Elite:
                NameLabel.ForeColour = Color.MediumPurple;
                break;
            case Rarity.Epic:
                NameLabel.ForeColour = Color.Orange;
                break;
            case Rarity.Legendary:
                NameLabel.ForeColour = Color.Red;
                break;
            case Rarity.Mythical:
                NameLabel.ForeColour = Color.Pink;
                break;
            default:
                NameLabel.ForeColour = Color.White;
                break;
        }
    }


    #region IDisposable

    /// <summary>
    /// The base class is disposed first, then only on explicit disposal the child controls are
    /// disposed and their fields cleared; the null checks make a second call harmless.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        if (!disposing) return;

        _dropInfo = null;
        ItemCell?.Dispose();
        NameLabel?.Dispose();
        CountLabel?.Dispose();
        ChanceLabel?.Dispose();
        EffectiveLabel?.Dispose();
        DropTypeLabel?.Dispose();
        BonusLabel?.Dispose();
        
        ItemCell = null;
        NameLabel = null;
        CountLabel = null;
        ChanceLabel = null;
        EffectiveLabel = null;
        DropTypeLabel = null;
        BonusLabel = null;
    }

    #endregion
}
