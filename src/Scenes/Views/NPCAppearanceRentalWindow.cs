/*
 * Shows an NPC shop window in which the player rents weapon or armour looks for three or seven
 * days, pays in game gold, and can end an active rental early. SetPage loads the NPC's goods,
 * keeps only those the current character may use, and splits them into a weapon tab and an armour
 * tab. Selecting a row fills the detail labels and enables the rent buttons, which send a rent
 * packet. A side panel redraws the character each frame with the selected look layered over the
 * current gear. Every 250 ms Process refreshes the gold, prices, remaining rental times and
 * set-bonus text from the user object.
 */
using Client.Controls;
using Client.Envir;
using Client.Models;
using Client.UserModels;
using Library;
using Library.Network.ClientPackets;
using Library.SystemModels;
using Shared.Rendering;
using System;
using System.Drawing;
using System.Linq;
using Shared.Envir;

namespace Client.Scenes.Views
{
    public sealed class NPCAppearanceRentalWindow : DXWindow
    {
        /// <summary>
        /// NPC page whose Goods fill both lists. It is null until SetPage runs, and then
        /// RefreshLists leaves both lists empty.
        /// </summary>
        private NPCPage Page;
        /// <summary>
        /// Sent with every rent and remove packet. SetPage also uses it to choose the window title.
        /// </summary>
        public bool PremiumStoreMode { get; private set; }

        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        private DXTabControl TabControl;
        private DXTab WeaponTab;
        private DXTab ArmourTab;
        private DXListBox WeaponList;
        private DXListBox ArmourList;
        private DXControl CharacterPreviewPanel;
        private DXLabel CharacterPreviewLabel;
        /// <summary>
        /// One-slot backing grid for PreviewCell. The cell only displays an item built from the
        /// selected good, so it is never a real inventory slot.
        /// </summary>
        private readonly ClientUserItem[] PreviewGrid = new ClientUserItem[1];
        /// <summary>
        /// Earliest time Process may refresh again. MinValue lets the first visible frame refresh
        /// at once.
        /// </summary>
        private DateTime NextRefresh = DateTime.MinValue;

        private DXItemCell PreviewCell;
        private DXLabel NameLabel;
        private DXLabel TypeLabel;
        private DXLabel GoldLabel;
        private DXLabel Cost3Label;
        private DXLabel Cost7Label;
        private DXLabel InfoLabel;
        private DXButton Rent3Button;
        private DXButton Rent7Button;

        private DXLabel ActiveArmourLabel;
        private DXLabel ActiveArmourTimeLabel;
        private DXButton RemoveArmourButton;

        private DXLabel ActiveWeaponLabel;
        private DXLabel ActiveWeaponTimeLabel;
        private DXButton RemoveWeaponButton;

        /// <summary>
        /// The armour list when the armour tab is selected. In every other case, including a null
        /// TabControl, it is the weapon list.
        /// </summary>
        private DXListBox CurrentList => TabControl?.SelectedTab == ArmourTab ? ArmourList : WeaponList;
        /// <summary>
        /// Null when nothing is selected or when the selected row's Item is not an NPCGood. Callers
        /// treat that as "no selection".
        /// </summary>
        private NPCGood CurrentGood => CurrentList?.SelectedItem?.Item as NPCGood;
        private ItemInfo SelectedPreviewItem => CurrentGood?.Item;

        /// <summary>
        /// Chooses the armour look for the preview. The order is the selected armour good, then an
        /// active rental armour, then an equipped costume, then equipped armour. Null means no
        /// armour layer is drawn.
        /// </summary>
        private ItemInfo GetPreviewArmourInfo()
        {
            UserObject user = GameScene.Game.User;

            if (user == null)
                return null;

            if (SelectedPreviewItem?.ItemType == ItemType.Armour)
                return SelectedPreviewItem;

            if (user.HasActiveRentalArmour)
                return user.RentalArmourInfo;

            return GameScene.Game.Equipment[(int)EquipmentSlot.Costume]?.Info ??
                   GameScene.Game.Equipment[(int)EquipmentSlot.Armour]?.Info;
        }

        /// <summary>
        /// Same order as the armour lookup, for weapons: the selected weapon good, then an active
        /// rental weapon, then the equipped weapon.
        /// </summary>
        private ItemInfo GetPreviewWeaponInfo()
        {
            UserObject user = GameScene.Game.User;

            if (user == null)
                return null;

            if (SelectedPreviewItem?.ItemType == ItemType.Weapon)
                return SelectedPreviewItem;

            if (user.HasActiveRentalWeapon)
                return user.RentalWeaponInfo;

            return GameScene.Game.Equipment[(int)EquipmentSlot.Weapon]?.Info;
        }

        /// <summary>
        /// True when the preview shows a rental armour look rather than the player's own gear. This
        /// happens when an armour good is selected or a rental armour is active. The hide rules
        /// below switch on it.
        /// </summary>
        private bool HasPreviewRentalArmour()
        {
            UserObject user = GameScene.Game.User;

            if (user == null)
                return false;

            return SelectedPreviewItem?.ItemType == ItemType.Armour || user.HasActiveRentalArmour;
        }

        /// <summary>
        /// Decides whether the helmet is hidden. With a rental armour previewed, only that armour's
        /// HideEquipRSlot1 effect hides it. Otherwise any equipped costume hides it, as does
        /// equipped armour with that effect.
        /// </summary>
        private bool GetPreviewHideHead(ItemInfo previewArmour,
            ClientUserItem equippedArmour,
            ClientUserItem equippedCostume)
        {
            if (HasPreviewRentalArmour())
                return previewArmour != null && previewArmour.ItemEffect == ItemEffect.HideEquipRSlot1;

            return equippedCostume != null ||
                   (equippedArmour != null && equippedArmour.Info.ItemEffect == ItemEffect.HideEquipRSlot1);
        }

        /// <summary>
        /// The body is hidden only when the player's own costume is shown and its Shape is in
        /// CostumeShapeHideBody. A previewed rental armour always shows the body.
        /// </summary>
        private bool GetPreviewHideBody(ClientUserItem equippedCostume)
        {
            if (HasPreviewRentalArmour())
                return false;

            if (equippedCostume == null)
                return false;

            return PlayerObject.CostumeShapeHideBody.Contains(equippedCostume.Info.Shape);
        }

        /// <summary>
        /// Runs from the panel's BeforeDraw, so the character is rebuilt on every frame. Layers are
        /// drawn from back to front: hair, body, armour, weapon, stone, helmet. Any later layer
        /// covers the earlier ones. If the user or either image library is missing, nothing is
        /// drawn.
        /// </summary>
        private void DrawCharacterPreview(DXControl panel)
        {
            UserObject user = GameScene.Game.User;

            if (user == null)
                return;

            if (!CEnvir.LibraryList.TryGetValue(LibraryFile.Humanoid, out MirLibrary humanoid))
                return;

            if (!CEnvir.LibraryList.TryGetValue(LibraryFile.Equipment, out MirLibrary equipment))
                return;

            ClientUserItem equippedWeapon = GameScene.Game.Equipment[(int)EquipmentSlot.Weapon];
            ClientUserItem equippedArmour = GameScene.Game.Equipment[(int)EquipmentSlot.Armour];
            ClientUserItem equippedHelmet = GameScene.Game.Equipment[(int)EquipmentSlot.Helmet];
            ClientUserItem equippedStone = GameScene.Game.Equipment[(int)EquipmentSlot.Stone];
            ClientUserItem equippedCostume = GameScene.Game.Equipment[(int)EquipmentSlot.Costume];

            ItemInfo previewArmour = GetPreviewArmourInfo();
            ItemInfo previewWeapon = GetPreviewWeaponInfo();

            bool hideHead = GetPreviewHideHead(previewArmour, equippedArmour, equippedCostume);
            bool hideBody = GetPreviewHideBody(equippedCostume);

            // Fixed anchor inside the panel, passed to every Draw call below. Each image is placed
            // relative to this one point.
            const int PreviewXOffset = 105;
            const int PreviewYOffset = 155;

            int x = panel.DisplayArea.X + PreviewXOffset;
            int y = panel.DisplayArea.Y + PreviewYOffset;

            if (!hideBody)
            {
                // The extra hair image is drawn only for a female Assassin with HairType 1 and no
                // helmet. It is tinted with the hair colour and drawn before the body.
                if (user.Class == MirClass.Assassin &&
                    user.Gender == MirGender.Female &&
                    user.HairType == 1 &&
                    equippedHelmet == null)
                {
                    humanoid.Draw(1160, x, y, user.HairColour, true, 1.0F, ImageType.Image);
                }

                // The base body image is chosen by gender. Any other gender value draws no body.
                switch (user.Gender)
                {
                    case MirGender.Male:
                        humanoid.Draw(0, x, y, Color.White, true, 1.0F, ImageType.Image);
                        break;
                    case MirGender.Female:
                        humanoid.Draw(1, x, y, Color.White, true, 1.0F, ImageType.Image);
                        break;
                }
            }

            // The armour is drawn even when hideBody is true. In that case previewArmour comes
            // from the equipped costume, so the costume image stands in for the hidden body.
            if (previewArmour != null)
            {
                equipment.Draw(previewArmour.Image, x, y, Color.White, true, 1.0F, ImageType.Image);

                // The dye overlay applies only when the shown armour is the player's own equipped
                // armour. That means no armour good is selected, no rental is active and no
                // costume is equipped. Only then does equippedArmour.Colour belong to the image
                // being drawn.
                if (SelectedPreviewItem?.ItemType != ItemType.Armour &&
                    !user.HasActiveRentalArmour &&
                    equippedCostume == null &&
                    equippedArmour != null)
                {
                    equipment.Draw(previewArmour.Image, x, y, equippedArmour.Colour, true, 1.0F, ImageType.Overlay);
                }
            }

            // The weapon is skipped with a hiding costume. Its overlay follows the same rule as
            // armour and is tinted only when the drawn weapon is the equipped one.
            if (!hideBody && previewWeapon != null)
            {
                equipment.Draw(previewWeapon.Image, x, y, Color.White, true, 1.0F, ImageType.Image);

                if (SelectedPreviewItem?.ItemType != ItemType.Weapon &&
                    !user.HasActiveRentalWeapon &&
                    equippedWeapon != null)
                {
                    equipment.Draw(previewWeapon.Image, x, y, equippedWeapon.Colour, true, 1.0F, ImageType.Overlay);
                }
            }

            // The stone is drawn from equipment and is not affected by the preview. It appears as
            // a plain image plus a colour overlay.
            if (!hideBody && equippedStone != null)
            {
                equipment.Draw(equippedStone.Info.Image, x, y, Color.White, true, 1.0F, ImageType.Image);
                equipment.Draw(equippedStone.Info.Image, x, y, equippedStone.Colour, true, 1.0F, ImageType.Overlay);
            }

            // The helmet goes last so it sits on top of hair and armour. hideHead can drop it for
            // a rental armour or a costume that covers the head.
            if (!hideHead && equippedHelmet != null)
            {
                int helmetImage = equippedHelmet.Info.Image;

                equipment.Draw(helmetImage, x, y, Color.White, true, 1.0F, ImageType.Image);
                equipment.Draw(helmetImage, x, y, equippedHelmet.Colour, true, 1.0F, ImageType.Overlay);
            }
        }

        /// <summary>
        /// Builds a fixed 720x465 layout. The tabs and lists sit top left, the character preview
        /// sits top right, item details and rent buttons are in the middle, and the active-rental
        /// rows are at the bottom. All buttons start disabled until UpdateSelection or
        /// UpdateActiveRentalState enables them.
        /// </summary>
        public NPCAppearanceRentalWindow()
        {
            HasTitle = true;
            Movable = true;
            AllowResize = false;
            Border = true;
            Opacity = 0.95F;
            Text = CEnvir.Language.AppearanceRentalTitle;

            // Text is set on the window and, when a title label exists, on that label as well.
            // This keeps the shown title in step.
            if (TitleLabel != null)
                TitleLabel.Text = CEnvir.Language.AppearanceRentalTitle;

            SetClientSize(new Size(720, 465));

            TabControl = new DXTabControl
            {
                Parent = this,
                Location = new Point(ClientArea.X, ClientArea.Y),
                Size = new Size(390, 220)
            };

            WeaponTab = new DXTab
            {
                Parent = TabControl,
                Border = true,
                TabButton = { Label = { Text = CEnvir.Language.AppearanceRentalWeaponTab }, Size = new Size(120, DXControl.TabHeight) }
            };

            ArmourTab = new DXTab
            {
                Parent = TabControl,
                Border = true,
                TabButton =
                {
                    Label =
                    {
                        Text = CEnvir.Language.AppearanceRentalArmourTab
                    },
                    Size = new Size(120, DXControl.TabHeight)
                }
            };

            // Each list is inset 10 px on every side of its tab, hence the width and height minus
            // 20.
            WeaponList = new DXListBox
            {
                Parent = WeaponTab,
                Location = new Point(10, 10),
                Size = new Size(WeaponTab.Size.Width - 20, WeaponTab.Size.Height - 20)
            };
            // Any change of row re-reads CurrentGood and redraws prices and button states.
            WeaponList.selectedItemChanged += (o, e) => UpdateSelection();

            ArmourList = new DXListBox
            {
                Parent = ArmourTab,
                Location = new Point(10, 10),
                Size = new Size(ArmourTab.Size.Width - 20, ArmourTab.Size.Height - 20)
            };

            ArmourList.selectedItemChanged += (o, e) => UpdateSelection();

            // EnsureSelection runs first so the newly shown tab has a selected row before
            // UpdateSelection reads CurrentGood. Otherwise, switching to a tab with no selection
            // would show empty details even when rows exist.
            TabControl.SelectedTabChanged += (o, e) =>
            {
                EnsureSelection();

                UpdateSelection();
            };

            CharacterPreviewLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(ClientArea.X + 405, ClientArea.Y + 4),
                AutoSize = false,
                Size = new Size(300, 18),
                ForeColour = Color.White,
                Outline = true,
                DropShadow = true,
                OutlineColour = Color.Black,
                Text = CEnvir.Language.AppearanceRentalCharacterPreview
            };

            CharacterPreviewPanel = new DXControl
            {
                Parent = this,
                Location = new Point(ClientArea.X + 400, ClientArea.Y + 24),
                Size = new Size(300, 196),
                Border = true,
                BackColour = Color.FromArgb(35, 20, 20)
            };

            // The panel's own background and border come from DXControl. This hook paints the
            // character over it before each draw.
            CharacterPreviewPanel.BeforeDraw += (o, e) => DrawCharacterPreview((DXControl)o);


            // Displays the selected good as an item icon. ReadOnly stops the player from moving
            // it, and SuppressItemTooltip turns off its tooltip.
            PreviewCell = new DXItemCell
            {
                Parent = this,
                Location = new Point(ClientArea.X + 10, ClientArea.Y + 245),
                Size = new Size(36, 36),
                ReadOnly = true,
                SuppressItemTooltip = true,
                ItemGrid = PreviewGrid
            };

            NameLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(ClientArea.X + 55, ClientArea.Y + 242),
                AutoSize = false,
                Size = new Size(455, 18),
                ForeColour = Color.White,
                Outline = true,
                DropShadow = true,
                OutlineColour = Color.Black,
                Text = CEnvir.Language.AppearanceRentalSelectAppearance
            };

            TypeLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(ClientArea.X + 55, ClientArea.Y + 262),
                AutoSize = false,
                Size = new Size(180, 16),
                ForeColour = Color.Silver,
                Outline = true,
                DropShadow = true,
                OutlineColour = Color.Black,
                Text = CEnvir.Language.AppearanceRentalTypeNone
            };

            // Right-aligned gold balance. It starts at 0, and UpdateSelection fills in the real
            // amount.
            GoldLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(ClientArea.X + 570, ClientArea.Y + 242),
                AutoSize = false,
                Size = new Size(130, 18),
                DrawFormat = System.Windows.Forms.TextFormatFlags.Right | System.Windows.Forms.TextFormatFlags.VerticalCenter | System.Windows.Forms.TextFormatFlags.NoPrefix,
                ForeColour = Color.FromArgb(255, 220, 150),
                Outline = true,
                DropShadow = true,
                OutlineColour = Color.Black,
                Text = string.Format(CEnvir.Language.AppearanceRentalGoldFormat, 0)
            };

            Cost3Label = new DXLabel
            {
                Parent = this,
                Location = new Point(ClientArea.X + 10, ClientArea.Y + 295),
                AutoSize = false,
                Size = new Size(220, 18),
                ForeColour = Color.White,
                Outline = true,
                DropShadow = true,
                OutlineColour = Color.Black,
                Text = CEnvir.Language.AppearanceRentalThreeDaysEmpty
            };

            Cost7Label = new DXLabel
            {
                Parent = this,
                Location = new Point(ClientArea.X + 10, ClientArea.Y + 317),
                AutoSize = false,
                Size = new Size(220, 18),
                ForeColour = Color.White,
                Outline = true,
                DropShadow = true,
                OutlineColour = Color.Black,
                Text = CEnvir.Language.AppearanceRentalSevenDaysEmpty
            };

            Rent3Button = new DXButton
            {
                Parent = this,
                Location = new Point(ClientArea.X + 250, ClientArea.Y + 292),
                Size = new Size(110, 26),
                Label = { Text = CEnvir.Language.AppearanceRentalBuy3Days },
                Enabled = false
            };
            // Each rent button passes its day count to RentSelected. The rent request is sent no
            // matter what the label shows.
            Rent3Button.MouseClick += (o, e) => RentSelected(3);

            Rent7Button = new DXButton
            {
                Parent = this,
                Location = new Point(ClientArea.X + 370, ClientArea.Y + 292),
                Size = new Size(110, 26),
                Label = { Text = CEnvir.Language.AppearanceRentalBuy7Days },
                Enabled = false
            };
            Rent7Button.MouseClick += (o, e) => RentSelected(7);

            InfoLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(ClientArea.X + 10, ClientArea.Y + 350),
                AutoSize = false,
                Size = new Size(690, 18),
                ForeColour = Color.Silver,
                Outline = true,
                DropShadow = true,
                OutlineColour = Color.Black,
                Text = CEnvir.Language.AppearanceRentalInfo
            };

            ActiveArmourLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(ClientArea.X + 10, ClientArea.Y + 378),
                AutoSize = false,
                Size = new Size(500, 18),
                ForeColour = Color.White,
                Outline = true,
                DropShadow = true,
                OutlineColour = Color.Black,
                Text = CEnvir.Language.AppearanceRentalActiveArmourNone
            };

            ActiveArmourTimeLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(ClientArea.X + 10, ClientArea.Y + 398),
                AutoSize = false,
                Size = new Size(500, 18),
                ForeColour = Color.Silver,
                Outline = true,
                DropShadow = true,
                OutlineColour = Color.Black,
                Text = CEnvir.Language.AppearanceRentalRemainingEmpty
            };

            RemoveArmourButton = new DXButton
            {
                Parent = this,
                Location = new Point(ClientArea.X + 580, ClientArea.Y + 382),
                Size = new Size(120, 26),
                Label = { Text = CEnvir.Language.AppearanceRentalRemoveArmour },
                Enabled = false
            };
            // false selects the armour rental for removal. The weapon button below passes true.
            RemoveArmourButton.MouseClick += (o, e) => RemoveRental(false);

            ActiveWeaponLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(ClientArea.X + 10, ClientArea.Y + 428),
                AutoSize = false,
                Size = new Size(500, 18),
                ForeColour = Color.White,
                Outline = true,
                DropShadow = true,
                OutlineColour = Color.Black,
                Text = CEnvir.Language.AppearanceRentalActiveWeaponNone
            };

            ActiveWeaponTimeLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(ClientArea.X + 10, ClientArea.Y + 448),
                AutoSize = false,
                Size = new Size(500, 18),
                ForeColour = Color.Silver,
                Outline = true,
                DropShadow = true,
                OutlineColour = Color.Black,
                Text = CEnvir.Language.AppearanceRentalRemainingEmpty
            };

            RemoveWeaponButton = new DXButton
            {
                Parent = this,
                Location = new Point(ClientArea.X + 580, ClientArea.Y + 432),
                Size = new Size(120, 26),
                Label = { Text = CEnvir.Language.AppearanceRentalRemoveWeapon },
                Enabled = false
            };
            RemoveWeaponButton.MouseClick += (o, e) => RemoveRental(true);
        }

        /// <summary>
        /// Must be called with the NPC page before the window is useful. Each call replaces both
        /// lists and resets the selection. The order matters: lists are rebuilt first, then the
        /// first row is selected, then details and rental state are refreshed.
        /// </summary>
        public void SetPage(NPCPage page, bool premiumStore = false)
        {
            Page = page;
            PremiumStoreMode = premiumStore;
            Text = premiumStore ? CEnvir.Language.AppearanceRentalPremiumTitle : CEnvir.Language.AppearanceRentalTitle;

            if (TitleLabel != null)
                TitleLabel.Text = Text;

            RefreshLists();

            // When both lists are empty after filtering, the detail area is reset to its "no
            // appearances" state and both rent buttons are disabled.
            if (!SelectFirstAvailable())
            {
                PreviewCell.Item = null;
                NameLabel.Text = CEnvir.Language.AppearanceRentalNoAvailable;
                TypeLabel.Text = CEnvir.Language.AppearanceRentalTypeNone;
                Cost3Label.Text = CEnvir.Language.AppearanceRentalThreeDaysEmpty;
                Cost7Label.Text = CEnvir.Language.AppearanceRentalSevenDaysEmpty;
                Rent3Button.Enabled = false;
                Rent7Button.Enabled = false;
            }

            UpdateSelection();
            UpdateActiveRentalState();
        }

        /// <summary>
        /// Throttles the refresh to once every 250 ms while visible. For example, a refresh at time
        /// t sets NextRefresh to t + 250 ms, and every frame before that returns early. This keeps
        /// gold, prices and countdowns current without rebuilding text on each frame.
        /// </summary>
        public override void Process()
        {
            base.Process();

            if (!Visible)
                return;

            if (NextRefresh > CEnvir.Now)
                return;

            NextRefresh = CEnvir.Now.AddMilliseconds(250);

            UpdateSelection();
            UpdateActiveRentalState();
        }

        /// <summary>
        /// When the window hides, the cursor item is cleared if it is the preview cell's item. The
        /// built preview item then does not stay on the cursor after the window is gone.
        /// </summary>
        public override void OnIsVisibleChanged(bool oValue, bool nValue)
        {
            base.OnIsVisibleChanged(oValue, nValue);

            if (!nValue && GameScene.Game.MouseItem == PreviewCell?.Item)
                GameScene.Game.MouseItem = null;
        }

        /// <summary>
        /// Sends the selected good's item index, the day count and the store mode. The rent packet
        /// does not include a price.
        /// </summary>
        private void RentSelected(int days)
        {
            NPCGood good = CurrentGood;

            if (good?.Item == null)
                return;

            CEnvir.Enqueue(new NPCAppearanceRent
            {
                ItemIndex = good.Item.Index,
                Days = days,
                PremiumStore = PremiumStoreMode
            });
        }

        /// <summary>
        /// Only the slot and the store mode are sent. Both remove buttons are enabled only while
        /// the matching rental is active.
        /// </summary>
        private void RemoveRental(bool weapon)
        {
            CEnvir.Enqueue(new NPCAppearanceRemove
            {
                Weapon = weapon,
                PremiumStore = PremiumStoreMode
            });
        }

        /// <summary>
        /// Rebuilds both lists from Page.Goods. Goods that are null, have no item, or fail
        /// CanUseAppearance are skipped, as are any item types other than weapon and armour. The
        /// scroll bars and item layout are refreshed once after all rows are added.
        /// </summary>
        private void RefreshLists()
        {
            ClearList(WeaponList);
            ClearList(ArmourList);

            if (Page == null)
                return;

            foreach (NPCGood good in Page.Goods)
            {
                if (good?.Item == null || !CanUseAppearance(good.Item))
                    continue;

                switch (good.Item.ItemType)
                {
                    case ItemType.Weapon:
                        AddRow(WeaponList, good);
                        break;
                    case ItemType.Armour:
                        AddRow(ArmourList, good);
                        break;
                }
            }

            WeaponList.UpdateScrollBar();
            WeaponList.UpdateItems();

            ArmourList.UpdateScrollBar();
            ArmourList.UpdateItems();
        }

        /// <summary>
        /// The row adds itself to the list by taking the list as Parent. Bind then stores the good
        /// as the row's Item, which is what CurrentGood reads back.
        /// </summary>
        private void AddRow(DXListBox list, NPCGood good)
        {
            AppearanceRowItem row = new AppearanceRowItem
            {
                Parent = list
            };

            row.Bind(good);
        }

        /// <summary>
        /// The selection is cleared before the rows are disposed, so SelectedItem never points at a
        /// disposed row. The rows are copied to an array first so disposing them does not disturb
        /// the enumeration of Controls.
        /// </summary>
        private void ClearList(DXListBox list)
        {
            list.SelectedItem = null;

            foreach (DXControl control in list.Controls.OfType<DXListBoxItem>().ToArray())
                control.Dispose();
        }

        /// <summary>
        /// Filters goods by the character's gender and class using flag tests. For example, an item
        /// whose RequiredGender holds only Male is rejected for a female character. A character
        /// whose class is not one of the four listed maps to None and fails any item with a class
        /// requirement. A null user or item is always rejected.
        /// </summary>
        private bool CanUseAppearance(ItemInfo info)
        {
            UserObject user = GameScene.Game?.User;

            if (user == null || info == null)
                return false;

            if (info.RequiredGender != RequiredGender.None)
            {
                if (user.Gender == MirGender.Male && (info.RequiredGender & RequiredGender.Male) != RequiredGender.Male)
                    return false;

                if (user.Gender == MirGender.Female && (info.RequiredGender & RequiredGender.Female) != RequiredGender.Female)
                    return false;
            }

            if (info.RequiredClass != RequiredClass.None)
            {
                RequiredClass playerClass;

                switch (user.Class)
                {
                    case MirClass.Warrior:
                        playerClass = RequiredClass.Warrior;
                        break;
                    case MirClass.Wizard:
                        playerClass = RequiredClass.Wizard;
                        break;
                    case MirClass.Taoist:
                        playerClass = RequiredClass.Taoist;
                        break;
                    case MirClass.Assassin:
                        playerClass = RequiredClass.Assassin;
                        break;
                    default:
                        playerClass = RequiredClass.None;
                        break;
                }

                if (playerClass == RequiredClass.None || (info.RequiredClass & playerClass) != playerClass)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Prefers the weapon tab. The armour tab is used only when no weapon rows exist. Returns
        /// false when both lists are empty, and SetPage uses that to show the "no appearances"
        /// text.
        /// </summary>
        private bool SelectFirstAvailable()
        {
            DXListBoxItem firstWeapon = WeaponList.Controls.OfType<DXListBoxItem>().FirstOrDefault();
            DXListBoxItem firstArmour = ArmourList.Controls.OfType<DXListBoxItem>().FirstOrDefault();

            if (firstWeapon != null)
            {
                TabControl.SelectedTab = WeaponTab;
                WeaponList.SelectedItem = firstWeapon;
                return true;
            }

            if (firstArmour != null)
            {
                TabControl.SelectedTab = ArmourTab;
                ArmourList.SelectedItem = firstArmour;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Keeps any selection the user already has. Otherwise it selects the first row of the
        /// current tab. If that tab is empty, it switches to the other tab and selects that tab's
        /// first row, so a shown tab is only empty when both are.
        /// </summary>
        private void EnsureSelection()
        {
            DXListBox current = CurrentList;

            if (current == null)
                return;

            if (current.SelectedItem != null)
                return;

            DXListBoxItem first = current.Controls.OfType<DXListBoxItem>().FirstOrDefault();

            if (first != null)
            {
                current.SelectedItem = first;
                return;
            }

            if (current == WeaponList)
            {
                DXListBoxItem firstArmour = ArmourList.Controls.OfType<DXListBoxItem>().FirstOrDefault();

                if (firstArmour != null)
                {
                    TabControl.SelectedTab = ArmourTab;
                    ArmourList.SelectedItem = firstArmour;
                }
            }
            else
            {
                DXListBoxItem firstWeapon = WeaponList.Controls.OfType<DXListBoxItem>().FirstOrDefault();

                if (firstWeapon != null)
                {
                    TabControl.SelectedTab = WeaponTab;
                    WeaponList.SelectedItem = firstWeapon;
                }
            }
        }

        /// <summary>
        /// Returns 0 when there is no user or no GameGold. With 0 gold, every priced rental shows
        /// as unaffordable.
        /// </summary>
        private long GetGameGoldAmount()
        {
            return GameScene.Game.User?.GameGold?.Amount ?? 0;
        }

        /// <summary>
        /// Redraws the gold balance and the details of CurrentGood. Each rent button is enabled
        /// only when its price is positive and the gold covers it. For example, with 500 gold, a
        /// 3-day price of 400 shows white and enabled, while a 7-day price of 900 shows orange-red
        /// and disabled.
        /// </summary>
        private void UpdateSelection()
        {
            long gold = GetGameGoldAmount();

            GoldLabel.Text = string.Format(CEnvir.Language.AppearanceRentalGoldFormat, gold);

            NPCGood good = CurrentGood;

            if (good?.Item == null)
            {
                PreviewCell.Item = null;
                // The empty-selection text depends on whether any row exists. It asks the player
                // to pick one if there are rows, and says none are available otherwise.
                NameLabel.Text = WeaponList.Items.Any() || ArmourList.Items.Any() ? CEnvir.Language.AppearanceRentalSelectAppearance : CEnvir.Language.AppearanceRentalNoAvailable;
                TypeLabel.Text = CEnvir.Language.AppearanceRentalTypeNone;
                Cost3Label.Text = CEnvir.Language.AppearanceRentalThreeDaysEmpty;
                Cost7Label.Text = CEnvir.Language.AppearanceRentalSevenDaysEmpty;
                Rent3Button.Enabled = false;
                Rent7Button.Enabled = false;
                return;
            }

            // A new preview item is built only when the selected good changes. The 250 ms
            // refreshes then keep the same item object in the cell.
            if (PreviewCell.Item == null || PreviewCell.Item.Info != good.Item)
            {
                PreviewCell.Item = new ClientUserItem(good.Item, 1)
                {
                    InfoIndex = good.Item.Index
                };
            }

            NameLabel.Text = good.Item.ItemName;
            TypeLabel.Text = good.Item.ItemType == ItemType.Weapon ? CEnvir.Language.AppearanceRentalTypeWeapon : CEnvir.Language.AppearanceRentalTypeArmour;

            // A price of 0 or less marks that duration as not offered, shown in silver. A positive
            // price is shown in white if affordable and in orange-red if not.
            if (good.RentalCost3Days > 0)
            {
                Cost3Label.Text = string.Format(CEnvir.Language.AppearanceRentalThreeDaysFormat, good.RentalCost3Days);
                Cost3Label.ForeColour = gold >= good.RentalCost3Days ? Color.White : Color.OrangeRed;
            }
            else
            {
                Cost3Label.Text = CEnvir.Language.AppearanceRentalThreeDaysUnavailable;
                Cost3Label.ForeColour = Color.Silver;
            }

            if (good.RentalCost7Days > 0)
            {
                Cost7Label.Text = string.Format(CEnvir.Language.AppearanceRentalSevenDaysFormat, good.RentalCost7Days);
                Cost7Label.ForeColour = gold >= good.RentalCost7Days ? Color.White : Color.OrangeRed;
            }
            else
            {
                Cost7Label.Text = CEnvir.Language.AppearanceRentalSevenDaysUnavailable;
                Cost7Label.ForeColour = Color.Silver;
            }

            Rent3Button.Enabled = good.RentalCost3Days > 0 && gold >= good.RentalCost3Days;
            Rent7Button.Enabled = good.RentalCost7Days > 0 && gold >= good.RentalCost7Days;
        }

        /// <summary>
        /// Fills the two active-rental rows from the user's rental state and enables each remove
        /// button only while that rental is active. It then updates the set-bonus line. With no
        /// user, all rows are reset and both buttons are disabled.
        /// </summary>
        private void UpdateActiveRentalState()
        {
            UserObject user = GameScene.Game.User;

            if (user == null)
            {
                ActiveArmourLabel.Text = CEnvir.Language.AppearanceRentalActiveArmourNone;
                ActiveArmourTimeLabel.Text = CEnvir.Language.AppearanceRentalRemainingEmpty;
                RemoveArmourButton.Enabled = false;

                ActiveWeaponLabel.Text = CEnvir.Language.AppearanceRentalActiveWeaponNone;
                ActiveWeaponTimeLabel.Text = CEnvir.Language.AppearanceRentalRemainingEmpty;
                RemoveWeaponButton.Enabled = false;
                return;
            }

            if (user.HasActiveRentalArmour)
            {
                // If the rental has no item info, the name falls back to the rental shape number.
                string armourName = user.RentalArmourInfo?.ItemName ?? $"Shape {user.RentalArmourShape}";

                ActiveArmourLabel.Text = string.Format(CEnvir.Language.AppearanceRentalActiveArmourFormat, armourName);
                ActiveArmourTimeLabel.Text = string.Format(CEnvir.Language.AppearanceRentalRemainingFormat, FormatRemaining(user.RentalArmourRemainingTime));
                ActiveArmourTimeLabel.ForeColour = GetRemainingColour(user.RentalArmourRemainingTime);
                RemoveArmourButton.Enabled = true;
            }
            else
            {
                ActiveArmourLabel.Text = CEnvir.Language.AppearanceRentalActiveArmourNone;
                ActiveArmourTimeLabel.Text = CEnvir.Language.AppearanceRentalRemainingEmpty;
                ActiveArmourTimeLabel.ForeColour = Color.Silver;
                RemoveArmourButton.Enabled = false;
            }

            if (user.HasActiveRentalWeapon)
            {
                string weaponName = user.RentalWeaponInfo?.ItemName ?? $"Shape {user.RentalWeaponShape}";

                ActiveWeaponLabel.Text = string.Format(CEnvir.Language.AppearanceRentalActiveWeaponFormat, weaponName);
                ActiveWeaponTimeLabel.Text = string.Format(CEnvir.Language.AppearanceRentalRemainingFormat, FormatRemaining(user.RentalWeaponRemainingTime));
                ActiveWeaponTimeLabel.ForeColour = GetRemainingColour(user.RentalWeaponRemainingTime);
                RemoveWeaponButton.Enabled = true;
            }
            else
            {
                ActiveWeaponLabel.Text = CEnvir.Language.AppearanceRentalActiveWeaponNone;
                ActiveWeaponTimeLabel.Text = CEnvir.Language.AppearanceRentalRemainingEmpty;
                ActiveWeaponTimeLabel.ForeColour = Color.Silver;
                RemoveWeaponButton.Enabled = false;
            }

            UpdateStyleSetInfo(user);
        }

        /// <summary>
        /// When the active rental armour and weapon form a matching set, the line shows the set
        /// name and bonus in gold. Otherwise it previews the set of the selected good in silver, or
        /// shows the inactive text when that good belongs to no set.
        /// </summary>
        private void UpdateStyleSetInfo(UserObject user)
        {
            if (InfoLabel == null || user == null)
                return;

            if (!PremiumAppearance.TryGetMatchingSet(user.RentalArmourInfo, user.RentalWeaponInfo, out PremiumStyleSet set))
            {
                PremiumStyleSet preview = PremiumAppearance.GetStyleSet(CurrentGood?.Item);

                if (preview == PremiumStyleSet.None)
                {
                    InfoLabel.Text = CEnvir.Language.AppearanceRentalSetInactive;
                    InfoLabel.ForeColour = Color.Silver;
                }
                else
                {
                    string previewBonus = GetStyleSetBonusText(preview);

                    InfoLabel.Text = string.Format(
                        CEnvir.Language.AppearanceRentalSetPreviewFormat,
                        PremiumAppearance.GetName(preview),
                        previewBonus);

                    InfoLabel.ForeColour = Color.Silver;
                }

                return;
            }

            string bonusText = GetStyleSetBonusText(set);

            InfoLabel.Text = string.Format(
                CEnvir.Language.AppearanceRentalSetActiveFormat,
                PremiumAppearance.GetName(set),
                bonusText);

            InfoLabel.ForeColour = Color.FromArgb(255, 220, 150);
        }

        /// <summary>
        /// Maps each style set to its localized bonus text. Any set not listed returns empty text.
        /// </summary>
        private string GetStyleSetBonusText(PremiumStyleSet set)
        {
            switch (set)
            {
                case PremiumStyleSet.RoyalGuard:
                    return CEnvir.Language.AppearanceRentalSetRoyalBonus;

                case PremiumStyleSet.SnowDragon:
                    return CEnvir.Language.AppearanceRentalSetNumaBonus;

                case PremiumStyleSet.FrostboundStriker:
                    return CEnvir.Language.AppearanceRentalSetFrostboundBonus;

                case PremiumStyleSet.DragonAbyss:
                    return CEnvir.Language.AppearanceRentalSetDragonAbyssBonus;

                case PremiumStyleSet.Riftforged:
                    return CEnvir.Language.AppearanceRentalSetRiftforgedBonus;

                case PremiumStyleSet.CelestialRegal:
                    return CEnvir.Language.AppearanceRentalSetCelestialBonus;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The format keeps three units, starting from the largest non-zero one. For example, 1 day
        /// 2 h 3 m 4 s becomes "1d 2h 3m", 90 minutes becomes "1h 30m 0s", and 45 seconds becomes
        /// "0m 45s". Zero or negative time gives the expired text.
        /// </summary>
        private string FormatRemaining(TimeSpan remaining)
        {
            if (remaining <= TimeSpan.Zero)
                return CEnvir.Language.AppearanceRentalExpired;

            if (remaining.TotalDays >= 1)
                return $"{remaining.Days}d {remaining.Hours}h {remaining.Minutes}m";

            if (remaining.TotalHours >= 1)
                return $"{remaining.Hours}h {remaining.Minutes}m {remaining.Seconds}s";

            return $"{remaining.Minutes}m {remaining.Seconds}s";
        }

        /// <summary>
        /// Orange-red is used for expired time or under one hour left, gold for under 12 hours, and
        /// silver otherwise. For example, 5 hours left is gold and 30 minutes is orange-red.
        /// </summary>
        private Color GetRemainingColour(TimeSpan remaining)
        {
            if (remaining <= TimeSpan.Zero)
                return Color.OrangeRed;

            if (remaining.TotalHours < 1)
                return Color.OrangeRed;

            if (remaining.TotalHours < 12)
                return Color.Gold;

            return Color.Silver;
        }

        /// <summary>
        /// List row with two lines: the item name on top and both rental prices below. It is 44 px
        /// tall and stretches to the list's width once it is parented.
        /// </summary>
        private sealed class AppearanceRowItem : DXListBoxItem
        {
            private DXLabel CostLabel;

            public AppearanceRowItem()
            {
                // The width of 10 is only a placeholder. OnParentChanged replaces it with the
                // list's width.
                Size = new Size(10, 44);

                Label.AutoSize = false;
                Label.Location = new Point(8, 4);
                Label.Size = new Size(100, 16);
                Label.IsControl = false;
                Label.Outline = true;
                Label.DropShadow = true;
                Label.OutlineColour = Color.Black;

                CostLabel = new DXLabel
                {
                    Parent = this,
                    AutoSize = false,
                    Location = new Point(8, 22),
                    Size = new Size(100, 16),
                    IsControl = false,
                    ForeColour = Color.Silver,
                    Outline = true,
                    DropShadow = true,
                    OutlineColour = Color.Black
                };
            }

            /// <summary>
            /// Stores the good as the row's Item, which lets CurrentGood recover it from the list's
            /// selection. Prices are written with thousands separators, so 12500 becomes "12,500".
            /// A price of 0 or less is written as "-", which matches the "unavailable" text in the
            /// details area.
            /// </summary>
            public void Bind(NPCGood good)
            {
                Item = good;

                if (good?.Item == null)
                {
                    Label.Text = CEnvir.Language.AppearanceRentalNoItem;
                    CostLabel.Text = string.Empty;
                }
                else
                {
                    Label.Text = good.Item.ItemName;
                    CostLabel.Text = string.Format(
                        CEnvir.Language.AppearanceRentalRowCostFormat,
                        good.RentalCost3Days > 0 ? good.RentalCost3Days.ToString("#,##0") : "-",
                        good.RentalCost7Days > 0 ? good.RentalCost7Days.ToString("#,##0") : "-");
                    UpdateColours();
                }
            }

            /// <summary>
            /// Fits the row to the list's width minus the scroll bar and 1 px. The labels get a
            /// further 16 px less, leaving their 8 px left offset plus an equal right margin. For a
            /// 370 px list with a 14 px bar, the row is 355 px and the labels are 339 px.
            /// </summary>
            public override void OnParentChanged(DXControl oValue, DXControl nValue)
            {
                base.OnParentChanged(oValue, nValue);

                if (Parent is DXListBox listBox)
                {
                    int width = listBox.Size.Width - listBox.ScrollBar.Size.Width - 1;
                    Size = new Size(width, 44);
                    Label.Size = new Size(width - 16, 16);
                    CostLabel.Size = new Size(width - 16, 16);
                }

                UpdateLocation();
            }

            /// <summary>
            /// The selected state wins over hover: a darker red background with a gold price. Hover
            /// gives a dimmer red. With neither, the background is empty and the price is silver.
            /// </summary>
            public override void UpdateColours()
            {
                if (Selected)
                {
                    BackColour = Color.FromArgb(110, 60, 40);
                    Label.ForeColour = Color.White;
                    CostLabel.ForeColour = Color.FromArgb(255, 220, 150);
                }
                else if (MouseControl == this)
                {
                    BackColour = Color.FromArgb(80, 35, 25);
                    Label.ForeColour = Color.FromArgb(255, 230, 180);
                    CostLabel.ForeColour = Color.FromArgb(220, 220, 220);
                }
                else
                {
                    BackColour = Color.Empty;
                    Label.ForeColour = Color.White;
                    CostLabel.ForeColour = Color.Silver;
                }
            }

            /// <summary>
            /// The base dispose runs first. CostLabel is then disposed only if it is still alive,
            /// because as a child it may already have gone with the row. The reference is then
            /// cleared.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);

                if (disposing)
                {
                    if (CostLabel != null)
                    {
                        if (!CostLabel.IsDisposed)
                            CostLabel.Dispose();

                        CostLabel = null;
                    }
                }
            }
        }
    }
}
