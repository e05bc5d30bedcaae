/*
 * Shows an NPC-opened window that lists the current user's class skills with their progression
 * state and lets the player ask the server to raise the selected skill with Skill Stones.
 * RefreshList rebuilds the rows from the global magic list, SelectBestItem picks a row, and
 * UpdateSelection fills the info, cost and stone labels and enables the upgrade button; every
 * refresh path (SetPage, NotifyMagicChanged, the filter checkbox, Search and Clear) calls these
 * three in that order, because selection reads the freshly built rows and the labels read the
 * selection. The search text and the only-upgradable checkbox are shared filter state read by
 * RefreshList. While visible, Process reruns UpdateSelection every 250 ms so stone counts follow
 * inventory changes without rebuilding rows.
 */
using Client.Controls;
using Client.Envir;
using Client.Models;
using Client.UserModels;

using Library;
using Library.Network.ClientPackets;
using Library.SystemModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Client.Scenes.Views
{
    public sealed class NPCSkillLevelUpDialog : DXWindow
    {
        /// <summary>
        /// Classification of one skill for the user, tested in this order: Lock when not learned or
        /// still ItemRequired, Max at or above MaxLevel, Training below TrainingMaxLevel (levelled
        /// by use), otherwise Up (levelled with stones). For instance, with TrainingMaxLevel 3 and
        /// MaxLevel 5, level 2 is Training, levels 3 and 4 are Up and level 5 is Max.
        /// </summary>
        private enum RowState
        {
            Up,
            Training,
            Max,
            Lock
        }

        /// <summary>
        /// Fallback stone cost from GetSelectedCost when there is no user, no selection or the
        /// skill is not among the user's magics; with no selection the stone count is 0, so 0 &lt;
        /// 1 turns the stone label orange.
        /// </summary>
        private const int BaseCost = 1;

        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        /// <summary>
        /// Assigned by SetPage; nothing else in this class reads it.
        /// </summary>
        private NPCPage Page;

        // Controls
        private DXCheckBox OnlyUpgradableBox;
        private DXButton SearchButton;
        private DXButton ClearButton;
        private DXLabel StoneLabel;   // shows counts: Skill Stones in stock
        private DXListBox SkillList;
        private DXLabel InfoLabel;
        private DXLabel CostLabel;
        private DXButton UpgradeButton;

        /// <summary>
        /// Throttle time for Process; RefreshList sets it to now so the next Process tick updates
        /// at once.
        /// </summary>
        private DateTime _nextUpdate;

        /// <summary>
        /// Fonts owned by the dialog and disposed in Dispose; the name and sub fonts are handed to
        /// every row, which only reference them.
        /// </summary>
        private readonly Font _titleFont;
        private readonly Font _nameFont;
        private readonly Font _subFont;

        private int MaxLevel => SkillProgressionRules.MaxLevel;

        /// <summary>
        /// Reads false while the checkbox does not exist yet, so calls made before it is created
        /// see no filter.
        /// </summary>
        private bool OnlyUpgradable => OnlyUpgradableBox?.Checked ?? false;
        /// <summary>
        /// Trimmed search text; RefreshList matches it as a case-insensitive substring of skill
        /// names, and empty means no filter.
        /// </summary>
        private string _search = string.Empty;

        public NPCSkillLevelUpDialog()
        {
            HasTitle = true;
            Movable = true;
            AllowResize = false;

            Size = new Size(360, 430);
            Opacity = 0.95f;
            Border = true;

            Text = CEnvir.Language.NPCSkillLevelUpTitle;
            if (TitleLabel != null)
                TitleLabel.Text = Text;

            _titleFont = new Font(Config.FontName, CEnvir.FontSize(9f), FontStyle.Bold);
            _nameFont = new Font(Config.FontName, CEnvir.FontSize(8.7f), FontStyle.Bold);
            _subFont = new Font(Config.FontName, CEnvir.FontSize(8.2f), FontStyle.Regular);

            if (TitleLabel != null)
            {
                TitleLabel.Font = _titleFont;
                TitleLabel.Outline = true;
                TitleLabel.DropShadow = true;
                TitleLabel.DrawFormat = TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix;
            }

            // Filter
            OnlyUpgradableBox = new DXCheckBox
            {
                Parent = this,
                Location = new Point(10, 34),
            };
            OnlyUpgradableBox.Label.Text = CEnvir.Language.NPCSkillLevelUpOnlyUpgradable;

            // Any filter change rebuilds the rows, and the old selection is lost with the disposed
            // rows, so a new one is picked before the labels update.
            OnlyUpgradableBox.CheckedChanged += (o, e) =>
            {
                RefreshList();
                SelectBestItem();
                UpdateSelection();
            };

            SearchButton = new DXButton
            {
                Parent = this,
                Location = new Point(155, 32),
                Size = new Size(70, 22),
                Label = { Text = CEnvir.Language.NPCSkillLevelUpSearchButton }
            };

            SearchButton.MouseClick += (o, e) =>
            {
                // Observers cannot open the search prompt.
                if (GameScene.Game?.Observer ?? false) return;

                DXInputWindow window = new DXInputWindow(
                    CEnvir.Language.NPCSkillLevelUpSearchPrompt,
                    CEnvir.Language.NPCSkillLevelUpSearchTitle
                )
                {
                    Modal = true
                };

                // Prefills the prompt with the current search so it can be edited rather than
                // retyped.
                window.ValueTextBox.TextBox.Text = _search ?? string.Empty;

                // Only confirming applies the text; closing the prompt another way leaves the
                // search and the list unchanged. A null value becomes empty, which clears the
                // filter.
                window.ConfirmButton.MouseClick += (o1, e1) =>
                {
                    _search = (window.Value ?? string.Empty).Trim();
                    RefreshList();
                    SelectBestItem();
                    UpdateSelection();
                };
            };

            ClearButton = new DXButton
            {
                Parent = this,
                Location = new Point(230, 32),
                Size = new Size(50, 22),
                Label = { Text = CEnvir.Language.NPCSkillLevelUpClearButton }
            };

            // Clear is not guarded by the observer check, so it works for observers too; it only
            // resets local filter state.
            ClearButton.MouseClick += (o, e) =>
            {
                _search = string.Empty;
                RefreshList();
                SelectBestItem();
                UpdateSelection();
            };

            // Stones
            StoneLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(285, 32),
                Size = new Size(65, 22),
                AutoSize = false,
                Outline = true,
                DropShadow = true,
                OutlineColour = Color.Black,
                DrawFormat = TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix,
                ForeColour = Color.FromArgb(255, 220, 150),
                BackColour = Color.FromArgb(120, 0, 0, 0),
                Text = string.Format(CEnvir.Language.NPCSkillLevelUpStoneCountFormat, 0)
            };

            // List
            SkillList = new DXListBox
            {
                Parent = this,
                Location = new Point(10, 58),
                Size = new Size(340, 288)
            };
            // One scroll step moves exactly one row height.
            SkillList.ScrollBar.Change = SkillRowItem.RowHeight;
            // Every selection change re-evaluates labels, cost and button state for the new skill.
            SkillList.selectedItemChanged += (o, e) => UpdateSelection();

            // Selected skill info
            InfoLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(10, 355),
                Size = new Size(340, 20),
                AutoSize = false,
                Text = CEnvir.Language.NPCSkillLevelUpSelectSkill,
                ForeColour = Color.White,
                Outline = true,
                DropShadow = true,
                OutlineColour = Color.Black,
                DrawFormat = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix,
                BackColour = Color.FromArgb(120, 0, 0, 0)
            };

            CostLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(10, 377),
                Size = new Size(340, 20),
                AutoSize = false,
                Text = "",
                ForeColour = Color.FromArgb(255, 220, 150),
                Outline = true,
                DropShadow = true,
                OutlineColour = Color.Black,
                DrawFormat = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix,
                BackColour = Color.FromArgb(120, 0, 0, 0)
            };

            // Upgrade button
            UpgradeButton = new DXButton
            {
                Parent = this,
                Location = new Point(250, 401),
                Size = new Size(100, 24),
                Label = { Text = CEnvir.Language.NPCSkillLevelUpUpgradeButton },
                Enabled = false
            };

            // Sends only the selected magic to the server; nothing local changes here, so rows and
            // labels change only when a refresh path or the next Process tick runs.
            UpgradeButton.MouseClick += (o, e) =>
            {
                if (GameScene.Game?.Observer ?? false) return;

                MagicInfo info = SkillList.SelectedItem?.Item as MagicInfo;
                if (info == null) return;

                CEnvir.Enqueue(new NPCSkillLevelUp { Magic = info.Magic });
            };
        }

        /// <summary>
        /// Stores the page and builds the dialog for it.
        /// </summary>
        public void SetPage(NPCPage page)
        {
            Page = page;
            RefreshList();
            SelectBestItem();
            UpdateSelection();
        }

        /// <summary>
        /// A hidden dialog is not rebuilt here; its list keeps the state of its last refresh until
        /// another refresh path runs.
        /// </summary>
        public void NotifyMagicChanged()
        {
            if (!Visible) return;
            RefreshList();
            SelectBestItem();
            UpdateSelection();
        }

        /// <summary>
        /// Rebuilds every row from scratch. The rows are copied with ToArray before disposal so the
        /// loop does not enumerate a collection that disposal may alter. With no user the list is
        /// left empty and the stone label is not touched.
        /// </summary>
        public void RefreshList()
        {
            foreach (DXListBoxItem item in SkillList.Controls.OfType<DXListBoxItem>().ToArray())
                item.Dispose();

            if (MapObject.User == null) return;

            UserObject user = MapObject.User;

            // Candidates are skills of the user's class whose school is neither None nor the value
            // 20, and which have a normal progression rule whose class also matches the user's.
            List<MagicInfo> classSkills = Globals.MagicInfoList.Binding
                .Where(m => m != null &&
                            m.Class == user.Class &&
                            m.School != MagicSchool.None &&
                            m.School != (MagicSchool)20 &&
                            SkillProgressionRules.TryGetNormalRule(m.Magic, out SkillProgressionRule displayedRule) &&
                            displayedRule.Class == user.Class)
                .ToList();

            // Both the search and each name are upper-cased with the invariant culture, so "fire"
            // matches a skill named "Fire Ball".
            string search = (_search ?? string.Empty).Trim();
            if (search.Length > 0) search = search.ToUpperInvariant();

            List<(MagicInfo Magic, RowState State, ClientUserMagic UserMagic)> rows = new List<(MagicInfo, RowState, ClientUserMagic)>();

            foreach (MagicInfo info in classSkills)
            {
                if (search.Length > 0)
                {
                    string name = (info.Name ?? string.Empty).ToUpperInvariant();
                    if (!name.Contains(search))
                        continue;
                }

                // A skill the user does not have leaves um null, which classifies it as Lock
                // below.
                user.Magics.TryGetValue(info, out ClientUserMagic um);

                bool learned = um != null && !um.ItemRequired;
                bool maxed = learned && !(um.Level < MaxLevel);

                // Same classification as SkillRowItem.GetState, so the filter, the sort and the
                // row's look agree.
                RowState state = !learned ? RowState.Lock : maxed ? RowState.Max : um.Level < SkillProgressionRules.TrainingMaxLevel ? RowState.Training : RowState.Up;

                // With the checkbox on, only Up rows survive; Training, Max and Lock rows are
                // dropped before sorting.
                if (OnlyUpgradable && state != RowState.Up)
                    continue;

                rows.Add((info, state, um));
            }

            // Upgradable (Up) first, then Training, then Max, then Lock. Within a group,
            // lower rebirth tier first, lower unlock level first, then alphabetical.
            rows = rows
                .OrderBy(r => r.State == RowState.Lock ? 3 : r.State == RowState.Up ? 0 : r.State == RowState.Training ? 1 : 2)
                .ThenBy(r => SkillProgressionRules.TryGetNormalRule(r.Magic.Magic, out SkillProgressionRule displayedRule) ? displayedRule.MinRebirth : int.MaxValue)
                .ThenBy(r => SkillProgressionRules.TryGetNormalRule(r.Magic.Magic, out SkillProgressionRule displayedRule) ? displayedRule.MinLevel : int.MaxValue)
                .ThenBy(r => r.Magic.Name)
                .ToList();

            // Parent is set before Setup, which makes OnParentChanged size the row and its borders
            // to the list width first.
            foreach (var r in rows)
            {
                SkillRowItem item = new SkillRowItem { Parent = SkillList };
                item.Setup(r.Magic, r.UserMagic, MaxLevel, _nameFont, _subFont);
            }

            // The stone label shown here belongs to the old selection; callers then run
            // SelectBestItem and UpdateSelection to bring it up to date.
            SkillList.UpdateScrollBar();
            UpdateStoneLabel();

            // Lets the next Process tick run UpdateSelection immediately.
            _nextUpdate = CEnvir.Now;
        }

        /// <summary>
        /// Only labels and button state refresh on this timer; row texts such as training percent
        /// stay as built until RefreshList runs again.
        /// </summary>
        public override void Process()
        {
            base.Process();
            if (!Visible) return;

            if (_nextUpdate > CEnvir.Now) return;
            _nextUpdate = CEnvir.Now.AddMilliseconds(250);

            UpdateSelection();
        }

        /// <summary>
        /// Picks the first row, in the list's control order, whose magic passes the same test as
        /// the Up state, else the first row. An empty list leaves nothing selected, and no earlier
        /// selection is kept.
        /// </summary>
        private void SelectBestItem()
        {
            if (MapObject.User == null) return;

            // Prefer the first listed skill that can be upgraded with stones (Lv3 up to below max);
            // otherwise fall back to the first row.
            foreach (var control in SkillList.Controls.OfType<DXListBoxItem>())
            {
                if (control.Item is not MagicInfo mi) continue;

                ClientUserMagic um;
                if (MapObject.User.Magics.TryGetValue(mi, out um) &&
                    um != null &&
                    !um.ItemRequired &&
                    um.Level >= SkillProgressionRules.TrainingMaxLevel &&
                    um.Level < MaxLevel)
                {
                    SkillList.SelectItem(mi);
                    return;
                }
            }

            var first = SkillList.Controls.OfType<DXListBoxItem>().FirstOrDefault();
            if (first != null)
                SkillList.SelectItem(first.Item);
        }

        /// <summary>
        /// Each branch below sets button, info text and cost text together and returns, so exactly
        /// one state is displayed.
        /// </summary>
        private void UpdateSelection()
        {
            if (MapObject.User == null)
            {
                UpgradeButton.Enabled = false;
                InfoLabel.Text = CEnvir.Language.NPCSkillLevelUpNoPlayer;
                CostLabel.Text = "";
                return;
            }

            UpdateStoneLabel();
            // Stones counted are only those bound to the selected skill; with no selection the
            // count is 0.
            long have = CountStoneInInventory();

            MagicInfo info = SkillList.SelectedItem?.Item as MagicInfo;
            if (info == null)
            {
                // With no selection, GetSelectedCost returns BaseCost and CostText returns the
                // select-skill prompt instead of a cost.
                int selectedCost = GetSelectedCost();
                UpgradeButton.Enabled = false;
                InfoLabel.Text = OnlyUpgradable ? CEnvir.Language.NPCSkillLevelUpNoUpgradableSkills : CEnvir.Language.NPCSkillLevelUpSelectSkill;
                CostLabel.Text = CostText(have, selectedCost);
                CostLabel.ForeColour = (have < selectedCost) ? Color.OrangeRed : Color.FromArgb(255, 220, 150);
                return;
            }

            UserObject user = MapObject.User;
            user.Magics.TryGetValue(info, out ClientUserMagic um);

            bool learned = um != null && !um.ItemRequired;
            bool maxed = learned && !(um.Level < MaxLevel);

            if (!learned)
            {
                int selectedCost = GetSelectedCost();
                UpgradeButton.Enabled = false;
                InfoLabel.Text = string.Format(CEnvir.Language.NPCSkillLevelUpLockedSkillFormat, info.Name);
                CostLabel.Text = CostText(have, selectedCost);
                CostLabel.ForeColour = (have < selectedCost) ? Color.OrangeRed : Color.FromArgb(255, 220, 150);
                return;
            }

            if (maxed)
            {
                int selectedCost = GetSelectedCost();
                UpgradeButton.Enabled = false;
                InfoLabel.Text = string.Format(CEnvir.Language.NPCSkillLevelUpMaxedSkillFormat, info.Name, um.Level);
                CostLabel.Text = CostText(have, selectedCost);
                CostLabel.ForeColour = (have < selectedCost) ? Color.OrangeRed : Color.FromArgb(255, 220, 150);
                return;
            }

            // Training skills are never upgraded with stones. Progress is Experience*100/target
            // clamped to 0..100, computed in long so large experience cannot overflow; for example
            // 150 of 400 gives 15000/400 = 37 by integer division, and a target of 0 or less shows
            // 0%. The text shows the player level needed for the next rank if the user is below
            // it, else the percentage; these strings are hard-coded in English, or in Polish when
            // Config.Language is "Polish".
            if (um.Level < SkillProgressionRules.TrainingMaxLevel)
            {
                int target = SkillProgressionRules.GetNaturalTrainingExperienceTarget(info, um.Level);
                int requiredLevel = SkillProgressionRules.GetNaturalTrainingRequiredPlayerLevel(
                    info,
                    um.Level,
                    MapObject.User?.Stats[Stat.Rebirth] ?? 0);
                int percent = target <= 0 ? 0 : (int)Math.Min(100, Math.Max(0, (um.Experience * 100L) / target));
                bool polish = string.Equals(Config.Language, "Polish", StringComparison.OrdinalIgnoreCase);

                UpgradeButton.Enabled = false;
                InfoLabel.Text = MapObject.User.Level < requiredLevel
                    ? polish ? $"{info.Name}: kolejna ranga treningu od poz. {requiredLevel}." : $"{info.Name}: next training rank from Lv {requiredLevel}."
                    : polish ? $"{info.Name}: trenuj przez używanie do Lv3 ({percent}%)." : $"{info.Name}: train by using it until Lv3 ({percent}%).";
                CostLabel.Text = polish ? "Kamienie Skilla są używane od Lv3 -> Lv4." : "Skill Stones are used from Lv3 -> Lv4.";
                CostLabel.ForeColour = Constants.PrimaryColour;
                return;
            }

            // Here the skill is Up: learned, at least TrainingMaxLevel and below MaxLevel.
            int nextLevel = um.Level + 1;

            // A rebirth or discipline lock still shows the stone cost, so the player sees what the
            // next level will need.
            if (!CanUnlockExtraSkillLevel(um, out string lockReason))
            {
                int lockedCost = GetSkillLevelUpCost(nextLevel);
                UpgradeButton.Enabled = false;
                InfoLabel.Text = string.Format(CEnvir.Language.NPCSkillLevelUpLockedLevelFormat, nextLevel, lockReason);
                CostLabel.Text = CostText(have, lockedCost);
                CostLabel.ForeColour = (have < lockedCost) ? Color.OrangeRed : Color.FromArgb(255, 220, 150);
                return;
            }

            // Enabled only with enough bound stones and when not observing; for instance a cost of
            // 3 with 2 stones disables it and colours the cost orange.
            int cost = GetSkillLevelUpCost(nextLevel);
            bool canUpgrade = have >= cost;
            UpgradeButton.Enabled = canUpgrade && !(GameScene.Game?.Observer ?? false);
            InfoLabel.Text = string.Format(CEnvir.Language.NPCSkillLevelUpUpgradeSkillFormat, info.Name, um.Level, nextLevel);
            CostLabel.Text = CostText(have, cost);
            CostLabel.ForeColour = (have < cost) ? Color.OrangeRed : Color.FromArgb(255, 220, 150);
        }

        /// <summary>
        /// Checks the rebirth requirement for the next level first, then the discipline
        /// requirement, and returns false with the first failing reason. Discipline is read as 0
        /// when absent and clamped to 0..4. With no user or magic it returns false with a null
        /// reason.
        /// </summary>
        private bool CanUnlockExtraSkillLevel(ClientUserMagic selectedMagic, out string lockReason)
        {
            lockReason = null;
            if (MapObject.User == null || selectedMagic == null) return false;

            int nextLevel = selectedMagic.Level + 1;
            int requiredRebirth = SkillProgressionRules.GetMasteryRequiredRebirth(nextLevel);
            int requiredDiscipline = SkillProgressionRules.GetMasteryRequiredDiscipline(nextLevel);
            int rebirth = MapObject.User.Stats[Stat.Rebirth];
            if (rebirth < requiredRebirth)
            {
                lockReason = string.Format(CEnvir.Language.NPCSkillLevelUpRebirthRequiredFormat, requiredRebirth);
                return false;
            }

            int discipline = Math.Min(Math.Max(GameScene.Game?.User?.Discipline?.Level ?? 0, 0), 4);
            if (discipline < requiredDiscipline)
            {
                lockReason = string.Format(CEnvir.Language.NPCSkillLevelUpDisciplineRequiredFormat, requiredDiscipline);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The stone count turns orange when below the selection's cost; Training skills cost 0, so
        /// they never turn it orange.
        /// </summary>
        private void UpdateStoneLabel()
        {
            long stone = CountStoneInInventory();
            int selectedCost = GetSelectedCost();
            StoneLabel.Text = string.Format(CEnvir.Language.NPCSkillLevelUpStoneCountFormat, stone);
            StoneLabel.ForeColour = stone < selectedCost ? Color.OrangeRed : Color.FromArgb(255, 220, 150);
        }

        /// <summary>
        /// The have and cost arguments are ignored when nothing is selected; the select-skill
        /// prompt is returned instead.
        /// </summary>
        private string CostText(long have, int cost)
        {
            MagicInfo info = SkillList?.SelectedItem?.Item as MagicInfo;
            if (info == null) return CEnvir.Language.NPCSkillLevelUpSelectSkill;

            string stoneName = GetStoneName(info);
            return string.Format(CEnvir.Language.NPCSkillLevelUpCostFormat, cost, stoneName, have);
        }

        /// <summary>
        /// Mirrors the row states: BaseCost when the skill is unknown, 0 for a learned skill still
        /// in training, otherwise the mastery cost of the next level, which also covers Max and
        /// ItemRequired skills.
        /// </summary>
        private int GetSelectedCost()
        {
            if (MapObject.User == null) return BaseCost;

            MagicInfo info = SkillList?.SelectedItem?.Item as MagicInfo;
            if (info == null) return BaseCost;

            if (!MapObject.User.Magics.TryGetValue(info, out ClientUserMagic um) || um == null)
                return BaseCost;

            if (!um.ItemRequired && um.Level < SkillProgressionRules.TrainingMaxLevel)
                return 0; // natural training has no stone cost

            return GetSkillLevelUpCost(um.Level + 1);
        }

        /// <summary>
        /// Single place that maps a target level to its stone cost.
        /// </summary>
        private static int GetSkillLevelUpCost(int nextLevel)
        {
            return SkillProgressionRules.GetMasteryStoneCost(nextLevel);
        }

        /// <summary>
        /// Counts only the Skill Stones bound to the selected skill.
        /// </summary>
        private long CountStoneInInventory()
        {
            // The bound stone is the first SkillStone item info whose Shape equals the magic's
            // Index. Inventory items match when their Info is that same object, and their counts
            // are summed in a long. Returns 0 with no inventory, no selection or no such item
            // info.
            if (GameScene.Game?.Inventory == null) return 0;

            if (SkillList?.SelectedItem?.Item is not MagicInfo info) return 0;

            ItemInfo stoneInfo = Globals.ItemInfoList.Binding.FirstOrDefault(x =>
                x != null &&
                x.ItemType == ItemType.SkillStone &&
                x.Shape == info.Index);
            if (stoneInfo == null) return 0;

            long total = 0;
            foreach (ClientUserItem item in GameScene.Game.Inventory)
            {
                if (item?.Info != stoneInfo) continue;
                total += item.Count;
            }

            return total;
        }

        /// <summary>
        /// Same lookup as CountStoneInInventory; falls back to the skill name plus " Skill Stone",
        /// or to "Skill Stone" for a null skill.
        /// </summary>
        private static string GetStoneName(MagicInfo info)
        {
            if (info == null) return "Skill Stone";

            ItemInfo stoneInfo = Globals.ItemInfoList.Binding.FirstOrDefault(x =>
                x != null &&
                x.ItemType == ItemType.SkillStone &&
                x.Shape == info.Index);

            return stoneInfo?.ItemName ?? (info.Name + " Skill Stone");
        }

        /// <summary>
        /// Fonts are released after the base disposal; rows only reference them and do not dispose
        /// them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                _titleFont?.Dispose();
                _nameFont?.Dispose();
                _subFont?.Dispose();
            }
        }

        /// <summary>
        /// One list row: a 4-pixel state colour bar, a one-pixel border built from four thin
        /// controls, the skill icon, a name line and a status line. The base item's own label is
        /// hidden and its text cleared, so only these controls draw.
        /// </summary>
        private sealed class SkillRowItem : DXListBoxItem
        {
            public const int RowHeight = 48;

            private DXControl StateBar;
            private DXControl BTop, BBottom, BLeft, BRight;
            private DXImageControl Icon;
            private DXLabel NameLabel;
            private DXLabel SubLabel;

            private RowState _state;

            public SkillRowItem()
            {
                Label.Visible = false;
                Label.Text = string.Empty;

                // Width 10 is a placeholder; OnParentChanged resizes the row once it is placed in
                // the list.
                Size = new Size(10, RowHeight);

                StateBar = new DXControl
                {
                    Parent = this,
                    Location = new Point(0, 0),
                    Size = new Size(4, RowHeight),
                    BackColour = Color.Empty
                };

                BTop = new DXControl { Parent = this, Location = new Point(0, 0), BackColour = Color.Empty };
                BBottom = new DXControl { Parent = this, BackColour = Color.Empty };
                BLeft = new DXControl { Parent = this, Location = new Point(0, 0), BackColour = Color.Empty };
                BRight = new DXControl { Parent = this, BackColour = Color.Empty };

                Icon = new DXImageControl
                {
                    Parent = this,
                    LibraryFile = LibraryFile.MagIcon2,
                    Location = new Point(8, 8),
                    Size = new Size(32, 32)
                };

                NameLabel = new DXLabel
                {
                    Parent = this,
                    Location = new Point(50, 6),
                    ForeColour = Color.White,
                    Outline = true,
                    OutlineColour = Color.Black,
                    IsControl = false
                };

                SubLabel = new DXLabel
                {
                    Parent = this,
                    Location = new Point(50, 26),
                    ForeColour = Color.FromArgb(200, 200, 200),
                    Outline = true,
                    OutlineColour = Color.Black,
                    IsControl = false
                };
            }

            /// <summary>
            /// Assigns the skill as the row's Item, so selection and hover expose the MagicInfo.
            /// The Training, Max and Up branches read um.Level, which is non-null there because
            /// GetState returns Lock for a null um.
            /// </summary>
            public void Setup(MagicInfo info, ClientUserMagic um, int maxLevel, Font nameFont, Font subFont)
            {
                Item = info;
                _state = GetState(um, maxLevel);

                Icon.Index = info?.Icon ?? 0;

                NameLabel.Font = nameFont;
                SubLabel.Font = subFont;

                if (_state == RowState.Lock)
                {
                    StateBar.BackColour = Color.FromArgb(160, 180, 60, 60);
                    NameLabel.Text = info.Name;
                    NameLabel.ForeColour = Color.FromArgb(165, 165, 165);
                    SubLabel.Text = CEnvir.Language.NPCSkillLevelUpLockedLearnFirst;
                    SubLabel.ForeColour = Color.FromArgb(220, 120, 120);
                }
                else if (_state == RowState.Training)
                {
                    StateBar.BackColour = Color.FromArgb(160, 80, 130, 190);
                    NameLabel.Text = info.Name;
                    NameLabel.ForeColour = Color.White;
                    // Same progress and required-level calculation as the training branch of
                    // UpdateSelection, shown as a percentage only when the user's level is high
                    // enough.
                    int target = SkillProgressionRules.GetNaturalTrainingExperienceTarget(info, um.Level);
                    int requiredLevel = SkillProgressionRules.GetNaturalTrainingRequiredPlayerLevel(
                        info,
                        um.Level,
                        MapObject.User?.Stats[Stat.Rebirth] ?? 0);
                    int percent = target <= 0 ? 0 : (int)Math.Min(100, Math.Max(0, (um.Experience * 100L) / target));
                    bool polish = string.Equals(Config.Language, "Polish", StringComparison.OrdinalIgnoreCase);
                    bool levelReady = MapObject.User != null && MapObject.User.Level >= requiredLevel;
                    SubLabel.Text = !levelReady
                        ? polish ? $"Trening kolejnej rangi od poz. {requiredLevel}" : $"Next rank training from Lv {requiredLevel}"
                        : polish ? $"Trening używaniem: Lv {um.Level} -> {um.Level + 1} • {percent}%" : $"Train by use: Lv {um.Level} -> {um.Level + 1} • {percent}%";
                    SubLabel.ForeColour = Color.FromArgb(150, 205, 255);
                }
                else if (_state == RowState.Max)
                {
                    StateBar.BackColour = Color.FromArgb(160, 120, 120, 120);
                    NameLabel.Text = info.Name;
                    NameLabel.ForeColour = Color.FromArgb(190, 190, 190);
                    SubLabel.Text = string.Format(CEnvir.Language.NPCSkillLevelUpRowLevelMaxFormat, um.Level);
                    SubLabel.ForeColour = Color.FromArgb(170, 170, 170);
                }
                else
                {
                    StateBar.BackColour = Color.FromArgb(160, 60, 170, 80);
                    NameLabel.Text = info.Name;
                    NameLabel.ForeColour = Color.White;
                    SubLabel.Text = string.Format(CEnvir.Language.NPCSkillLevelUpRowUpgradeFormat, um.Level, um.Level + 1);
                    SubLabel.ForeColour = Color.FromArgb(160, 230, 160);
                }

                // Applied last so selection and hover colours override the name colour set above.
                UpdateColours();
            }

            /// <summary>
            /// Same checks and order as the classification in RefreshList, so a row's state always
            /// agrees with how it was sorted and filtered.
            /// </summary>
            private static RowState GetState(ClientUserMagic um, int maxLevel)
            {
                if (um == null || um.ItemRequired) return RowState.Lock;
                if (!(um.Level < maxLevel)) return RowState.Max;
                if (um.Level < SkillProgressionRules.TrainingMaxLevel) return RowState.Training;
                return RowState.Up;
            }

            /// <summary>
            /// Width is the list width minus the scrollbar width minus one; for a 340-pixel list
            /// with, say, a 14-pixel scrollbar a row is 325 wide. The bottom and right borders are
            /// then placed on the last pixel row and column of that size.
            /// </summary>
            public override void OnParentChanged(DXControl oValue, DXControl nValue)
            {
                base.OnParentChanged(oValue, nValue);

                if (Parent is DXListBox list)
                {
                    int width = list.Size.Width - list.ScrollBar.Size.Width - 1;

                    Size = new Size(width, RowHeight);

                    StateBar.Size = new Size(4, RowHeight);

                    BTop.Size = new Size(width, 1);
                    BBottom.Location = new Point(0, RowHeight - 1);
                    BBottom.Size = new Size(width, 1);

                    BLeft.Size = new Size(1, RowHeight);
                    BRight.Location = new Point(width - 1, 0);
                    BRight.Size = new Size(1, RowHeight);
                }

                UpdateLocation();
            }

            /// <summary>
            /// Hovering a row sets the game's hovered magic to its skill; leaving always clears it.
            /// </summary>
            public override void OnMouseEnter()
            {
                base.OnMouseEnter();

                if (Item is MagicInfo info)
                    GameScene.Game.MouseMagic = info;
            }

            public override void OnMouseLeave()
            {
                base.OnMouseLeave();
                GameScene.Game.MouseMagic = null;
            }

            /// <summary>
            /// Selected rows get the strongest background and border, hovered rows a dimmer one,
            /// others none. The name colour is reset from the row state here, since a row that was
            /// selected (white) must return to grey for Lock or Max once deselected.
            /// </summary>
            public override void UpdateColours()
            {
                if (Selected)
                    BackColour = Color.FromArgb(110, 60, 40);
                else if (MouseControl == this)
                    BackColour = Color.FromArgb(80, 35, 25);
                else
                    BackColour = Color.Empty;

                Color border = Color.Empty;
                if (Selected)
                    border = Color.FromArgb(220, 198, 166, 99);
                else if (MouseControl == this)
                    border = Color.FromArgb(160, 198, 166, 99);

                BTop.BackColour = border;
                BBottom.BackColour = border;
                BLeft.BackColour = border;
                BRight.BackColour = border;

                if (Selected)
                    NameLabel.ForeColour = Color.White;
                else
                    NameLabel.ForeColour = _state == RowState.Lock ? Color.FromArgb(165, 165, 165) : _state == RowState.Max ? Color.FromArgb(190, 190, 190) : Color.White;
            }
        }
    }
}
