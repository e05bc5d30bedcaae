/*
 * Drives an NPC window where the player links a horse rune from inventory into a one-slot grid,
 * picks one bonus stat offered for that rune's shape, and sends an upgrade request to the server.
 * Linking or unlinking an item resets the chosen stat, rebuilds the option checkboxes with
 * RefreshOptions, then recomputes the rune name, level, experience, cost and status text with
 * RefreshInfo. RefreshInfo also decides whether the upgrade button is enabled, and Process reruns
 * it every 250 ms so owned currency and rune experience stay current without events. SelectedStat
 * and the Rows list are shared between the checkbox handlers, the refresh methods and the click
 * handler that builds the packet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.Models;
using Client.UserModels;
using Library;
using Library.Network;
using Library.Network.ClientPackets;
using Library.SystemModels;

namespace Client.Scenes.Views
{
    public sealed class NPCHorseRuneUpgradeDialog : DXWindow
    {
        /// <summary>
        /// Status and heading colours: MirGold marks headings and an affordable cost, Good marks a
        /// ready upgrade, Bad marks any blocking condition.
        /// </summary>
        private static readonly Color MirGold = Color.FromArgb(198, 166, 99);
        private static readonly Color PanelBack = Color.FromArgb(70, 0, 0, 0);
        private static readonly Color Good = Color.FromArgb(140, 220, 140);
        private static readonly Color Bad = Color.FromArgb(230, 150, 150);

        // Internal plus 0-9 = current/display plus 1-10.
        // The actual display plus +10 exists only as a completed state; there is no upgrade action from +10.
        private const int MaxRunePlus = 10;

        /// <summary>
        /// Set through SetPage; RefreshInfo uses its Currency first when choosing which currency to
        /// price the upgrade in, and a null Page just skips to the fallbacks.
        /// </summary>
        private NPCPage Page;

        public DXItemGrid RuneGrid;
        public DXItemCell RuneCell;

        private DXLabel RuneNameLabel,
            RuneTypeLabel,
            RuneLevelLabel,
            ExpLabel,
            CostLabel,
            StatusLabel;

        private DXButton UpgradeButton;
        private DXControl OptionsPanel;

        /// <summary>
        /// Single-element backing array for RuneGrid; because the grid is in linked mode, the code
        /// reads the rune through RuneCell.Link rather than from this array.
        /// </summary>
        private readonly ClientUserItem[] RuneArray = new ClientUserItem[1];
        /// <summary>
        /// Controls currently shown in OptionsPanel. RefreshOptions disposes and rebuilds them all,
        /// and when no option matches it holds exactly one placeholder row with a null Option so
        /// the placeholder label is disposed on the next rebuild.
        /// </summary>
        private readonly List<StatOptionRow> Rows = new List<StatOptionRow>();

        /// <summary>
        /// None means nothing is chosen, which keeps the upgrade button disabled; it is reset
        /// whenever the linked item changes or the window hides.
        /// </summary>
        private HorseRuneUpgradeStat SelectedStat = HorseRuneUpgradeStat.None;
        /// <summary>
        /// Re-entry guard: unchecking the other boxes raises their CheckedChanged events, and this
        /// flag makes those nested handlers return before they touch SelectedStat or refresh.
        /// </summary>
        private bool UpdatingChecks;
        /// <summary>
        /// Earliest time Process may call RefreshInfo again, throttling it to once per 250 ms.
        /// </summary>
        private DateTime NextUpdate;

        /// <summary>
        /// Matches the configured language name case-insensitively, so "polish" and "POLISH" both
        /// select the Polish strings.
        /// </summary>
        private static bool IsPolishLanguage =>
            string.Equals(Config.Language, "Polish", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Returns the first argument under Polish and the second otherwise; only the stat label
        /// builder uses it.
        /// </summary>
        private static string T(string polish, string english) => IsPolishLanguage ? polish : english;

        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        #region Options

        /// <summary>
        /// One selectable bonus. Shape is compared with the linked item's Info.Shape to decide
        /// which options appear, and Text or PolishText is only shown when GetScaledOptionText has
        /// no case for the Type.
        /// </summary>
        private sealed class StatOption
        {
            public HorseRuneUpgradeStat Type;
            public string Text;
            public string PolishText;
            public int Shape;
            public int Amount;

            public StatOption(HorseRuneUpgradeStat type, string text, string polishText, int shape, int amount)
            {
                Type = type;
                Text = text;
                PolishText = polishText;
                Shape = shape;
                Amount = amount;
            }
        }

        /// <summary>
        /// Ties an option to its checkbox and label so handlers can uncheck siblings and
        /// RefreshOptionLabels can retext labels; Option is null for the placeholder row.
        /// </summary>
        private sealed class StatOptionRow
        {
            public StatOption Option;
            public DXCheckBox CheckBox;
            public DXLabel Label;
        }

        /// <summary>
        /// List order sets the on-screen order: RefreshOptions places the filtered entries five per
        /// column, so shape 1 (10 entries) fills two full columns and shapes 2 and 3 (8 entries
        /// each) fill one column plus three rows of a second.
        /// </summary>
        private readonly List<StatOption> Options = new List<StatOption>
        {
            // Shape 1 = DC / Attack
            new StatOption(HorseRuneUpgradeStat.DC, "DC", "DC", 1, 10),
            new StatOption(HorseRuneUpgradeStat.MC, "MC", "MC", 1, 10),
            new StatOption(HorseRuneUpgradeStat.SC, "SC", "SC", 1, 10),
            new StatOption(HorseRuneUpgradeStat.CriticalRate, "Crit Chance", "Szansa kryt.", 1, 1),
            new StatOption(HorseRuneUpgradeStat.CriticalDamage, "Crit Damage", "Obrażenia kryt.", 1, 1),
            new StatOption(HorseRuneUpgradeStat.DCRate, "DC%", "DC%", 1, 1),
            new StatOption(HorseRuneUpgradeStat.SCRate, "SC%", "SC%", 1, 1),
            new StatOption(HorseRuneUpgradeStat.MCRate, "MC%", "MC%", 1, 1),
            new StatOption(HorseRuneUpgradeStat.AttackSpeed, "Attack Speed", "Szybkość ataku", 1, 1),
            new StatOption(HorseRuneUpgradeStat.MagicSpeed, "Magic Speed", "Szybkość magii", 1, 1),

            // Shape 2 = HP / Guard
            new StatOption(HorseRuneUpgradeStat.HP, "HP", "HP", 2, 150),
            new StatOption(HorseRuneUpgradeStat.HPRate, "HP%", "HP%", 2, 1),
            new StatOption(HorseRuneUpgradeStat.PhysicalDefenseRate, "Physical Def", "Obrona fiz.", 2, 1),
            new StatOption(HorseRuneUpgradeStat.MagicDefenseRate, "Magic Def", "Obrona mag.", 2, 1),
            new StatOption(HorseRuneUpgradeStat.AC, "AC", "AC", 2, 10),
            new StatOption(HorseRuneUpgradeStat.MR, "MR", "MR", 2, 10),
            new StatOption(HorseRuneUpgradeStat.Block, "Block", "Blok", 2, 1),
            new StatOption(HorseRuneUpgradeStat.Evasion, "Evasion", "Unik", 2, 1),

            // Shape 3 = Spirit
            new StatOption(HorseRuneUpgradeStat.MonsterExpRate, "Monster EXP", "EXP z mobów", 3, 1),
            new StatOption(HorseRuneUpgradeStat.MonsterDropRate, "Monster Drop", "Drop z mobów", 3, 1),
            new StatOption(HorseRuneUpgradeStat.MonsterGoldRate, "Monster Gold", "Gold z mobów", 3, 1),
            new StatOption(HorseRuneUpgradeStat.ExperienceRate, "EXP Rate", "EXP", 3, 1),
            new StatOption(HorseRuneUpgradeStat.DropRate, "Drop Rate", "Drop", 3, 1),
            new StatOption(HorseRuneUpgradeStat.GoldRate, "Gold Rate", "Gold", 3, 1),
            new StatOption(HorseRuneUpgradeStat.IntegralRate, "Integral Rate", "Integrale", 3, 1),
            new StatOption(HorseRuneUpgradeStat.FamePointRate, "Fame Point Rate", "Fame Points", 3, 1),
        };

        #endregion

        /// <summary>
        /// Builds the fixed layout once; the closing RefreshOptions and RefreshInfo calls put the
        /// window in its empty state, with the placeholder text and a disabled button.
        /// </summary>
        public NPCHorseRuneUpgradeDialog()
        {
            #region Header

            TitleLabel.Text = CEnvir.Language.HorseRuneUpgradeTitle;
            TitleLabel.Font = new Font(Config.FontName, CEnvir.FontSize(9F), FontStyle.Bold);
            TitleLabel.ForeColour = MirGold;
            TitleLabel.Outline = true;

            CloseButton.Visible = true;
            Movable = true;
            SetClientSize(new Size(360, 430));

            new DXLabel
            {
                Parent = this,
                Text = CEnvir.Language.HorseRuneUpgradeRuneLabel,
                ForeColour = MirGold,
                Outline = true,
                Font = new Font(Config.FontName, CEnvir.FontSize(8F), FontStyle.Bold),
                Location = new Point(22, 34),
                Size = new Size(70, 18),
            };

            // A 1x1 linked grid: dropping an inventory item here records a link to its source
            // cell, and the item is later sent by that source GridType and Slot.
            RuneGrid = new DXItemGrid
            {
                Parent = this,
                GridSize = new Size(1, 1),
                Location = new Point(24, 56),
                GridType = GridType.UpgradeInventory,
                Linked = true,
                AllowLink = true,
                ItemGrid = RuneArray,
            };

            RuneCell = RuneGrid.Grid[0];
            RuneCell.Hint = CEnvir.Language.HorseRuneUpgradePutRuneHereHint;
            RuneCell.ShowCountLabel = false;
            // A new or removed rune may have a different shape, so the old choice is dropped;
            // RefreshOptions must run before RefreshInfo because RefreshInfo retexts the rows it
            // finds in Rows.
            RuneCell.LinkChanged += (o, e) =>
            {
                SelectedStat = HorseRuneUpgradeStat.None;
                RefreshOptions();
                RefreshInfo();
            };

            RuneNameLabel = MakeInfoLabel(new Point(76, 52), CEnvir.Language.HorseRuneUpgradePutRuneIntoSlot);
            RuneTypeLabel = MakeInfoLabel(new Point(76, 74), "");
            RuneLevelLabel = MakeInfoLabel(new Point(76, 96), "");
            ExpLabel = MakeInfoLabel(new Point(76, 118), "");

            #endregion

            #region Stat options

            // Parent for all option rows; five rows at 29 px spacing starting at y 30 end at y
            // 164, which fits inside the 194 px height.
            OptionsPanel = new DXControl
            {
                Parent = this,
                Location = new Point(14, 150),
                Size = new Size(ClientArea.Width - 28, 194),
                Border = true,
                BorderColour = Color.FromArgb(99, 83, 50),
                BackColour = PanelBack,
            };

            new DXLabel
            {
                Parent = OptionsPanel,
                Text = CEnvir.Language.HorseRuneUpgradeChooseOneStat,
                ForeColour = MirGold,
                Outline = true,
                Font = new Font(Config.FontName, CEnvir.FontSize(8F), FontStyle.Bold),
                Location = new Point(8, 6),
                Size = new Size(OptionsPanel.Size.Width - 16, 18),
                DrawFormat = TextFormatFlags.HorizontalCenter,
            };

            #endregion

            #region Bottom

            CostLabel = MakeBottomLabel(new Point(14, 352), "");
            StatusLabel = MakeBottomLabel(new Point(14, 374), "");

            // Starts disabled; only the ready branch of RefreshInfo enables it.
            UpgradeButton = new DXButton
            {
                Parent = this,
                Location = new Point(14, 398),
                Size = new Size(ClientArea.Width - 28, SmallButtonHeight),
                ButtonType = ButtonType.SmallButton,
                Enabled = false,
            };
            UpgradeButton.Label.Text = CEnvir.Language.HorseRuneUpgradeButton;
            UpgradeButton.MouseClick += UpgradeButton_MouseClick;

            #endregion

            RefreshOptions();
            RefreshInfo();
        }

        /// <summary>
        /// Label stretching from its X position to 14 px short of the right edge, with ellipsis for
        /// long rune names and NoPrefix so an ampersand in a name is drawn literally.
        /// </summary>
        private DXLabel MakeInfoLabel(Point location, string text)
        {
            return new DXLabel
            {
                Parent = this,
                Text = text,
                ForeColour = Color.Gainsboro,
                Outline = true,
                Font = new Font(Config.FontName, CEnvir.FontSize(8F)),
                Location = location,
                Size = new Size(ClientArea.Width - location.X - 14, 18),
                DrawFormat = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix,
            };
        }

        private DXLabel MakeBottomLabel(Point location, string text)
        {
            return new DXLabel
            {
                Parent = this,
                Text = text,
                ForeColour = Color.Gainsboro,
                Outline = true,
                BackColour = PanelBack,
                Font = new Font(Config.FontName, CEnvir.FontSize(8F), FontStyle.Bold),
                Location = location,
                Size = new Size(ClientArea.Width - 28, 18),
                DrawFormat = TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis,
            };
        }

        /// <summary>
        /// Refreshes at once because the page can change which currency the cost is shown in.
        /// </summary>
        public void SetPage(NPCPage page)
        {
            Page = page;
            RefreshInfo();
        }

        /// <summary>
        /// Hiding releases the linked rune, clears the choice and rebuilds to the placeholder, so
        /// reopening never shows a stale rune; showing just rebuilds from the current state.
        /// </summary>
        public override void OnIsVisibleChanged(bool oValue, bool nValue)
        {
            base.OnIsVisibleChanged(oValue, nValue);

            if (!IsVisible)
            {
                RuneGrid?.ClearLinks();
                SelectedStat = HorseRuneUpgradeStat.None;
                RefreshOptions();
                RefreshInfo();
                return;
            }

            RefreshOptions();
            RefreshInfo();
        }

        /// <summary>
        /// Polling keeps the experience, owned currency, cost colour and button state current; it
        /// only updates text and does not rebuild the option rows.
        /// </summary>
        public override void Process()
        {
            base.Process();

            if (!Visible) return;
            if (NextUpdate > CEnvir.Now) return;

            NextUpdate = CEnvir.Now.AddMilliseconds(250);
            RefreshInfo();
        }

        /// <summary>
        /// Rows are rebuilt rather than retexted so the placeholder text and every stat label pick
        /// up the new language; SelectedStat survives because new checkboxes start checked when
        /// they match it.
        /// </summary>
        public void RefreshLanguage()
        {
            TitleLabel.Text = CEnvir.Language.HorseRuneUpgradeTitle;
            RefreshOptions();
            RefreshInfo();
        }

        /// <summary>
        /// Recreates the stat rows for the linked item's shape. With no link the shape is 0, which
        /// matches no option and produces the placeholder message. The filter looks at Shape alone;
        /// RefreshInfo separately checks the item type.
        /// </summary>
        private void RefreshOptions()
        {
            foreach (StatOptionRow row in Rows)
            {
                row.CheckBox.Dispose();
                row.Label.Dispose();
            }

            Rows.Clear();

            int shape = RuneCell.Link?.Item?.Info?.Shape ?? 0;
            List<StatOption> available = Options.Where(x => x.Shape == shape).ToList();

            if (available.Count == 0)
            {
                var label = new DXLabel
                {
                    Parent = OptionsPanel,
                    Text = CEnvir.Language.HorseRuneUpgradeInsertRuneTypes,
                    ForeColour = Color.Silver,
                    Outline = true,
                    Font = new Font(Config.FontName, CEnvir.FontSize(8F), FontStyle.Italic),
                    Location = new Point(10, 48),
                    Size = new Size(OptionsPanel.Size.Width - 20, 18),
                    DrawFormat = TextFormatFlags.HorizontalCenter,
                };

                // The hidden checkbox only lets the placeholder share the row shape so the dispose
                // loop and the sibling-uncheck loop can treat every row alike.
                Rows.Add(new StatOptionRow
                {
                    Option = null,
                    CheckBox = new DXCheckBox { Visible = false, Parent = OptionsPanel },
                    Label = label,
                });

                return;
            }

            int top = 34;

            for (int i = 0; i < available.Count; i++)
            {
                StatOption option = available[i];
                // Fills columns of five top to bottom: for i = 7, column = 1 and row = 2, giving x
                // = 12 + 160 = 172 and y = 30 + 58 = 88.
                int column = i / 5;
                int row = i % 5;

                int x = 12 + column * 160;
                int y = top - 4 + row * 29;

                // Checked is set in the initializer, before the CheckedChanged handler is
                // attached, so restoring the previous choice raises no handler.
                var check = new DXCheckBox
                {
                    Parent = OptionsPanel,
                    Location = new Point(x, y),
                    Checked = SelectedStat == option.Type,
                };

                var label = new DXLabel
                {
                    Parent = OptionsPanel,
                    Text = GetScaledOptionText(option, GetCurrentNextPlus()),
                    ForeColour = Color.White,
                    Outline = true,
                    Font = new Font(Config.FontName, CEnvir.FontSize(8F)),
                    Location = new Point(x + 22, y + 1),
                    Size = new Size(130, 18),
                };

                var statRow = new StatOptionRow
                {
                    Option = option,
                    CheckBox = check,
                    Label = label,
                };

                // Makes the boxes act like radio buttons. Checking one stores its stat and
                // unchecks every other row under the guard; unchecking clears SelectedStat only
                // when it belongs to this row, so a sibling being unchecked by the loop cannot
                // wipe the new choice.
                check.CheckedChanged += (o, e) =>
                {
                    if (UpdatingChecks) return;

                    UpdatingChecks = true;

                    if (check.Checked)
                    {
                        SelectedStat = option.Type;

                        foreach (StatOptionRow other in Rows)
                        {
                            if (other.CheckBox == check) continue;
                            other.CheckBox.Checked = false;
                        }
                    }
                    else if (SelectedStat == option.Type)
                    {
                        SelectedStat = HorseRuneUpgradeStat.None;
                    }

                    UpdatingChecks = false;
                    // Runs after the guard is released so the button and status reflect the final
                    // selection once.
                    RefreshInfo();
                };

                // Clicking the text selects the stat; it only ever sets Checked to true, so a
                // label click never clears a choice.
                label.MouseClick += (o, e) =>
                {
                    check.Checked = true;
                };

                Rows.Add(statRow);
            }
        }

        /// <summary>
        /// Checks run in a fixed order and each early exit disables the button: no item, not a
        /// HorseRune, already +10. After that the status shows the first failing requirement from
        /// selection, experience and currency, and only when all pass is the button enabled.
        /// </summary>
        private void RefreshInfo()
        {
            ClientUserItem item = RuneCell.Link?.Item;

            if (item?.Info == null)
            {
                RuneNameLabel.Text = CEnvir.Language.HorseRuneUpgradePutRuneIntoSlot;
                RuneTypeLabel.Text = "";
                RuneLevelLabel.Text = "";
                ExpLabel.Text = "";
                CostLabel.Text = "";
                StatusLabel.Text = CEnvir.Language.HorseRuneUpgradeNoRuneSelected;
                StatusLabel.ForeColour = Bad;
                UpgradeButton.Enabled = false;
                return;
            }

            if (item.Info.ItemType != ItemType.HorseRune)
            {
                RuneNameLabel.Text = CEnvir.Language.HorseRuneUpgradeNotHorseRune;
                RuneTypeLabel.Text = "";
                RuneLevelLabel.Text = "";
                ExpLabel.Text = "";
                CostLabel.Text = "";
                StatusLabel.Text = CEnvir.Language.HorseRuneUpgradeWrongItem;
                StatusLabel.ForeColour = Bad;
                UpgradeButton.Enabled = false;
                return;
            }

            // Item Level is one above the displayed plus: Level 1 shows +0, Level 4 shows +3,
            // Level 11 shows +10, and Level 0 is clamped to +0.
            int currentPlus = Math.Max(0, item.Level - 1);
            string type = GetRuneTypeName(item.Info.Shape);

            RuneNameLabel.Text = $"{item.Info.ItemName} +{currentPlus}";
            RuneTypeLabel.Text = string.Format(CEnvir.Language.HorseRuneUpgradeTypeFormat, type);
            RuneLevelLabel.Text = string.Format(CEnvir.Language.HorseRuneUpgradeLevelFormat, currentPlus, MaxRunePlus);

            if (currentPlus >= MaxRunePlus)
            {
                // At the cap the option labels show the +10 tier amounts.
                RefreshOptionLabels(MaxRunePlus);
                ExpLabel.Text = CEnvir.Language.HorseRuneUpgradeExpMax;
                CostLabel.Text = "";
                StatusLabel.Text = CEnvir.Language.HorseRuneUpgradeAlreadyMax;
                StatusLabel.ForeColour = Bad;
                UpgradeButton.Enabled = false;
                return;
            }

            // Passes the raw Level: for Level 4 (+3) the requirement lookup yields 7000, the
            // amount needed to reach +4.
            decimal required = GetRequiredExperience(item.Level);
            ExpLabel.Text = string.Format(CEnvir.Language.HorseRuneUpgradeExpFormat, item.Experience, required);

            int nextPlus = currentPlus + 1;
            RefreshOptionLabels(nextPlus);

            // Priced by the displayed level being reached, e.g. 4 when going from +3 to +4.
            long cost = GetUpgradeCost(nextPlus);

            CurrencyInfo currencyInfo = GetCurrencyInfo();

            // Counts as 0 when there is no user or no matching currency entry, which makes any
            // positive cost unaffordable.
            long owned = MapObject.User?.GetCurrency(currencyInfo)?.Amount ?? 0;
            // Prefers the short abbreviation, then the full name, and uses "Gold" only when there
            // is no currency at all; only a null value falls through, not an empty one.
            string currencyName = currencyInfo?.Abbreviation ?? currencyInfo?.Name ?? "Gold";

            CostLabel.Text = string.Format(CEnvir.Language.HorseRuneUpgradeCostFormat, cost, currencyName, owned);

            CostLabel.ForeColour = owned >= cost ? MirGold : Bad;

            if (SelectedStat == HorseRuneUpgradeStat.None)
            {
                StatusLabel.Text = CEnvir.Language.HorseRuneUpgradeSelectOneStat;
                StatusLabel.ForeColour = Bad;
                UpgradeButton.Enabled = false;
            }
            else if (item.Experience < required)
            {
                StatusLabel.Text = CEnvir.Language.HorseRuneUpgradeNeedsMoreExp;
                StatusLabel.ForeColour = Bad;
                UpgradeButton.Enabled = false;
            }
            else if (owned < cost)
            {
                StatusLabel.Text = CEnvir.Language.HorseRuneUpgradeNotEnoughCurrency;
                StatusLabel.ForeColour = Bad;
                UpgradeButton.Enabled = false;
            }
            else
            {
                StatusLabel.Text = string.Format(CEnvir.Language.HorseRuneUpgradeReadyFormat, nextPlus);
                StatusLabel.ForeColour = Good;
                // Observers never get the button; a null Game counts as not observing, since null
                // != true.
                UpgradeButton.Enabled = GameScene.Game?.Observer != true;
            }
        }

        /// <summary>
        /// Rechecks observer mode, the link and the selection in case the click arrives after state
        /// changed, then locks the linked source cell before sending the request.
        /// </summary>
        private void UpgradeButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (GameScene.Game?.Observer ?? false) return;
            if (RuneCell.Link == null) return;
            if (SelectedStat == HorseRuneUpgradeStat.None) return;

            RuneCell.Link.Locked = true;

            // The server is told where the rune lives (source grid type and slot, count 1) and
            // which stat to add.
            CEnvir.Enqueue(new NPCHorseRuneUpgrade
            {
                Rune = new CellLinkInfo
                {
                    GridType = RuneCell.Link.GridType,
                    Slot = RuneCell.Link.Slot,
                    Count = 1,
                },
                Stat = SelectedStat,
            });

            // Disabled right away to block a double send; Process calls RefreshInfo within 250 ms
            // and may enable it again if every condition still holds.
            UpgradeButton.Enabled = false;
        }

        /// <summary>
        /// Picks the upgrade currency in three steps: the current page's currency, then the first
        /// horse rune upgrade page in the global list that defines one, then the FamePoints
        /// currency. It may still return null, in which case RefreshInfo shows "Gold" as the name.
        /// </summary>
        private CurrencyInfo GetCurrencyInfo()
        {
            if (Page?.Currency != null)
                return Page.Currency;

            CurrencyInfo detected = Globals.NPCPageList.Binding
                .Where(x => x.DialogType == Library.NPCDialogType.HorseRuneUpgrade && x.Currency != null)
                .Select(x => x.Currency)
                .FirstOrDefault();

            if (detected != null)
                return detected;

            return Globals.CurrencyInfoList.Binding.FirstOrDefault(x => x.Type == CurrencyType.FamePoints);
        }


        /// <summary>
        /// Maps the rune shape to its category name, using the same 1, 2 and 3 grouping as the
        /// Options list; any other shape gives the unknown text.
        /// </summary>
        private static string GetRuneTypeName(int shape)
        {
            switch (shape)
            {
                case 1:
                    return CEnvir.Language.HorseRuneUpgradeTypeWar;
                case 2:
                    return CEnvir.Language.HorseRuneUpgradeTypeGuard;
                case 3:
                    return CEnvir.Language.HorseRuneUpgradeTypeSpirit;
                default:
                    return CEnvir.Language.HorseRuneUpgradeTypeUnknown;
            }
        }

        /// <summary>
        /// Same derivation as RefreshInfo, used while building labels: with no HorseRune linked it
        /// returns 1, so first-tier amounts are shown, and at +10 it returns 10 rather than 11.
        /// </summary>
        private int GetCurrentNextPlus()
        {
            ClientUserItem item = RuneCell.Link?.Item;
            if (item?.Info == null || item.Info.ItemType != ItemType.HorseRune) return 1;

            int currentPlus = Math.Max(0, item.Level - 1);
            if (currentPlus >= MaxRunePlus) return MaxRunePlus;
            return currentPlus + 1;
        }

        /// <summary>
        /// Retexts the existing rows without rebuilding them; the placeholder row is skipped
        /// because its Option is null.
        /// </summary>
        private void RefreshOptionLabels(int nextPlus)
        {
            foreach (StatOptionRow row in Rows)
            {
                if (row?.Option == null || row.Label == null) continue;
                row.Label.Text = GetScaledOptionText(row.Option, nextPlus);
            }
        }

        /// <summary>
        /// Builds the "name +amount" text for one option. The rate and chance stats get a % suffix
        /// after the amount, while DC%, MC%, SC% and HP% carry the sign in their name and are not
        /// suffixed. The default branch falls back to the option's own Text or PolishText.
        /// </summary>
        private static string GetScaledOptionText(StatOption option, int nextPlus)
        {
            int amount = GetScaledOptionAmount(option.Type, nextPlus);

            switch (option.Type)
            {
                case HorseRuneUpgradeStat.HP:
                    return $"HP +{amount}";

                case HorseRuneUpgradeStat.DC:
                    return $"DC +{amount}";

                case HorseRuneUpgradeStat.MC:
                    return $"MC +{amount}";

                case HorseRuneUpgradeStat.SC:
                    return $"SC +{amount}";

                case HorseRuneUpgradeStat.AC:
                    return $"AC +{amount}";

                case HorseRuneUpgradeStat.MR:
                    return $"MR +{amount}";

                case HorseRuneUpgradeStat.DCRate:
                    return $"DC% +{amount}";

                case HorseRuneUpgradeStat.SCRate:
                    return $"SC% +{amount}";

                case HorseRuneUpgradeStat.MCRate:
                    return $"MC% +{amount}";

                case HorseRuneUpgradeStat.HPRate:
                    return $"HP% +{amount}";

                case HorseRuneUpgradeStat.AttackSpeed:
                    return T($"Szyb. ataku +{amount}", $"Attack Speed +{amount}");

                case HorseRuneUpgradeStat.MagicSpeed:
                    return T($"Szyb. magii +{amount}", $"Magic Speed +{amount}");

                case HorseRuneUpgradeStat.CriticalRate:
                    return T($"Szansa kryt. +{amount}%", $"Crit Chance +{amount}%");

                case HorseRuneUpgradeStat.CriticalDamage:
                    return T($"Obraż. kryt. +{amount}%", $"Crit Damage +{amount}%");

                case HorseRuneUpgradeStat.PhysicalDefenseRate:
                    return T($"Obrona fiz. +{amount}%", $"Physical Def +{amount}%");

                case HorseRuneUpgradeStat.MagicDefenseRate:
                    return T($"Obrona mag. +{amount}%", $"Magic Def +{amount}%");

                case HorseRuneUpgradeStat.Block:
                    return T($"Blok +{amount}%", $"Block +{amount}%");

                case HorseRuneUpgradeStat.Evasion:
                    return T($"Unik +{amount}%", $"Evasion +{amount}%");

                case HorseRuneUpgradeStat.MonsterExpRate:
                    return T($"EXP mob +{amount}%", $"Monster EXP +{amount}%");

                case HorseRuneUpgradeStat.MonsterDropRate:
                    return T($"Drop mob +{amount}%", $"Monster Drop +{amount}%");

                case HorseRuneUpgradeStat.MonsterGoldRate:
                    return T($"Gold mob +{amount}%", $"Monster Gold +{amount}%");

                case HorseRuneUpgradeStat.ExperienceRate:
                    return $"EXP +{amount}%";

                case HorseRuneUpgradeStat.DropRate:
                    return $"Drop +{amount}%";

                case HorseRuneUpgradeStat.GoldRate:
                    return $"Gold +{amount}%";

                case HorseRuneUpgradeStat.IntegralRate:
                    return T($"Integrale +{amount}%", $"Integral +{amount}%");

                case HorseRuneUpgradeStat.FamePointRate:
                    return $"FP +{amount}%";

                default:
                    return IsPolishLanguage && !string.IsNullOrWhiteSpace(option.PolishText) ? option.PolishText : option.Text;
            }
        }

        /// <summary>
        /// Three tiers keyed on the level being reached: 1–3, 4–6 and 7–10. For nextPlus = 5, DC
        /// gives 20, HP gives 250 and DC% gives 2, while crit chance and the attack and magic
        /// speeds stay at 1 at every tier. Any type without its own case uses the percent tier.
        /// </summary>
        private static int GetScaledOptionAmount(HorseRuneUpgradeStat type, int nextPlus)
        {
            switch (type)
            {
                case HorseRuneUpgradeStat.DC:
                case HorseRuneUpgradeStat.MC:
                case HorseRuneUpgradeStat.SC:
                case HorseRuneUpgradeStat.AC:
                case HorseRuneUpgradeStat.MR:
                    return GetFlatOptionAmount(nextPlus);

                case HorseRuneUpgradeStat.HP:
                    if (nextPlus >= 7) return 400;
                    if (nextPlus >= 4) return 250;
                    return 150;

                case HorseRuneUpgradeStat.CriticalRate:
                case HorseRuneUpgradeStat.AttackSpeed:
                case HorseRuneUpgradeStat.MagicSpeed:
                    return 1;

                case HorseRuneUpgradeStat.HPRate:
                case HorseRuneUpgradeStat.DCRate:
                case HorseRuneUpgradeStat.MCRate:
                case HorseRuneUpgradeStat.SCRate:
                case HorseRuneUpgradeStat.CriticalDamage:
                case HorseRuneUpgradeStat.PhysicalDefenseRate:
                case HorseRuneUpgradeStat.MagicDefenseRate:
                case HorseRuneUpgradeStat.Block:
                case HorseRuneUpgradeStat.Evasion:
                case HorseRuneUpgradeStat.MonsterExpRate:
                case HorseRuneUpgradeStat.MonsterDropRate:
                case HorseRuneUpgradeStat.MonsterGoldRate:
                case HorseRuneUpgradeStat.ExperienceRate:
                case HorseRuneUpgradeStat.DropRate:
                case HorseRuneUpgradeStat.GoldRate:
                case HorseRuneUpgradeStat.IntegralRate:
                case HorseRuneUpgradeStat.FamePointRate:
                default:
                    return GetPercentOptionAmount(nextPlus);
            }
        }

        /// <summary>
        /// Tier amount for the flat attack and defence stats: 10 up to +3, 20 for +4 to +6, 30 from
        /// +7.
        /// </summary>
        private static int GetFlatOptionAmount(int nextPlus)
        {
            if (nextPlus >= 7) return 30;
            if (nextPlus >= 4) return 20;
            return 10;
        }

        /// <summary>
        /// Tier amount for the percentage stats: 1 up to +3, 2 for +4 to +6, 3 from +7.
        /// </summary>
        private static int GetPercentOptionAmount(int nextPlus)
        {
            if (nextPlus >= 7) return 3;
            if (nextPlus >= 4) return 2;
            return 1;
        }

        /// <summary>
        /// nextPlus is the displayed level being reached (1–10); the amount comes from the shared
        /// Globals table.
        /// </summary>
        private static long GetUpgradeCost(int nextPlus)
        {
            return Globals.GetHorseRuneUpgradeFamePointCost(nextPlus);
        }

        /// <summary>
        /// Because of the clamp, upgradeLevel + 1 equals the larger of 1 and internalLevel, so
        /// Level 0 and Level 1 both need 1000 and Level 10 needs 40000. A Level above 10 would
        /// return 0, but RefreshInfo stops at +10 before calling here.
        /// </summary>
        private static decimal GetRequiredExperience(int internalLevel)
        {
            int upgradeLevel = Math.Max(0, internalLevel - 1); // reach +1 implies internal 0

            switch (upgradeLevel + 1)
            {
                case 1: return 1000;   // +1, internal 0
                case 2: return 2500;   // +2, internal 1
                case 3: return 4500;   // +3, internal 2
                case 4: return 7000;   // +4, internal 3
                case 5: return 10000;  // +5, internal 4
                case 6: return 14000;  // +6, internal 5
                case 7: return 19000;  // +7, internal 6
                case 8: return 25000;  // +8, internal 7
                case 9: return 32000;  // +9, internal 8
                case 10: return 40000; // +10, internal 9
                default: return 0;
            }
        }
    }
}
