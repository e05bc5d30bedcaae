/*
 * Builds the in-game scene from the server's start information. It fills in the player's
 * character, currencies, magics, bag and equipment, then creates the map, chat, menu, bag and
 * character windows, after which each feature's Create method adds its own windows and menu
 * buttons. OpenNPCPage hands every NPC page to each feature's Open method, and each acts only on
 * the page kinds it handles. The scene registers itself as the static Game and the user as
 * MapObject.User, and clears Game when disposed.
 */
using Client.Controls;
using Client.Envir;
using Client.Models;
using Client.Scenes.Views;
using Library;
using Library.SystemModels;
using S = Library.Network.ServerPackets;

namespace Client.Scenes
{
    /// <summary>
    /// The scene while in the game: the map, the player's windows, and the hooks through which each
    /// feature creates its own windows (in its partial file, GameScene.Horse.cs, ...) and opens them on an NPC page.
    /// </summary>
    public partial class GameScene : DXControl
    {
        /// <summary>
        /// The live scene: set in the constructor and cleared in Dispose only if it still points at
        /// this instance.
        /// </summary>
        public static GameScene Game;

        public UserObject User;
        public ClientUserItem[] Inventory = new ClientUserItem[Globals.InventorySize];
        /// <summary>
        /// At least 29 slots even when Globals.EquipmentSize is smaller. For example, a size of 20
        /// gives 29.
        /// </summary>
        public ClientUserItem[] Equipment = new ClientUserItem[Math.Max(Globals.EquipmentSize, 29)];
        public bool Observer;
        public ClientUserItem MouseItem;
        public MagicInfo MouseMagic;
        public Size UISize => Size;

        public MapControl MapControl;
        public InventoryDialog InventoryBox;
        public CharacterDialog CharacterBox;
        public MenuDialog MenuBox;
        public ChatBox ChatBox;

        public GameScene(S.StartInformation p)
        {
            // Set first, so windows created below can reach the scene through Game.
            Game = this;
            Size = Config.GameSize;
            BackColour = Color.Black;
            DrawTexture = false;

            // The scene and MapObject.User share this one object.
            MapObject.User = User = new UserObject
            {
                Name = p.Name,
                Class = p.Class,
                Gender = p.Gender,
                Level = p.Level,
                CurrentLocation = p.Location,
                Stats = p.Stats ?? new Stats(),
            };
            // One entry per currency info, in list order. Gold gets p.Gold, GameGold gets
            // p.GameGold and every other currency starts at 0.
            foreach (CurrencyInfo info in Globals.CurrencyInfoList.Binding)
                User.Currencies.Add(new ClientUserCurrency { CurrencyIndex = info.Index, Amount = info.Type == CurrencyType.Gold ? p.Gold : info.Type == CurrencyType.GameGold ? p.GameGold : 0 });
            // Magics without Info are skipped; for a repeated Info the last one wins.
            foreach (ClientUserMagic magic in p.Magics ?? new List<ClientUserMagic>())
                if (magic.Info != null) User.Magics[magic.Info] = magic;
            // Copies at most the shorter length. For example, 60 items sent into a 40-slot bag
            // keep the first 40, and a shorter list leaves the remaining slots null.
            if (p.Inventory != null) Array.Copy(p.Inventory, Inventory, Math.Min(p.Inventory.Length, Inventory.Length));
            if (p.Equipment != null) Array.Copy(p.Equipment, Equipment, Math.Min(p.Equipment.Length, Equipment.Length));

            MapControl = new MapControl { Parent = this, Size = Size };
            ChatBox = new ChatBox { Parent = this };
            MenuBox = new MenuDialog { Parent = this };
            MenuBox.ConfigBox.Parent = this;
            InventoryBox = new InventoryDialog { Parent = this, Visible = false };
            CharacterBox = new CharacterDialog { Parent = this, Visible = false };
            MenuBox.AddButton(CEnvir.Language.InventoryDialogTitle, () => InventoryBox.Visible = !InventoryBox.Visible);
            MenuBox.AddButton(CEnvir.Language.CharacterCharacterTabLabel, () => CharacterBox.Visible = !CharacterBox.Visible);

            // These run after MenuBox and InventoryBox exist, which their bodies use; every
            // feature adds MenuBox buttons, and crafting opens InventoryBox.
            CreateActivityWindows();
            CreateAtlasWindows();
            CreateHorseWindows();
            CreateCraftingWindows();
            CreateRentalWindows();
            CreateEventWindows();
            CreateGuildWindows();

            // Settings and Leave are added after every feature's buttons.
            MenuBox.AddButton(CEnvir.Language.MenuDialogSettingsButtonLabel, () => MenuBox.ConfigBox.Visible = !MenuBox.ConfigBox.Visible);
            MenuBox.AddButton(CEnvir.Language.MenuDialogLeaveButtonLabel, () => CEnvir.Target.Close());

            // Works over a copied list of the direct DXWindow children rather than enumerating
            // Controls itself while windows load their settings.
            foreach (DXWindow window in Controls.OfType<DXWindow>().ToList()) window.LoadSettings();
        }

        partial void CreateActivityWindows();
        partial void CreateAtlasWindows();
        partial void CreateHorseWindows();
        partial void CreateCraftingWindows();
        partial void CreateRentalWindows();
        partial void CreateEventWindows();
        partial void CreateGuildWindows();

        /// <summary>The server's answer to an NPC call: each feature opens its window for the page's kind.</summary>
        public void OpenNPCPage(NPCPage page)
        {
            // A null page is ignored; every other page goes to each feature in turn.
            if (page == null) return;
            OpenActivityPage(page);
            OpenAtlasPage(page);
            OpenHorsePage(page);
            OpenCraftingPage(page);
            OpenRentalPage(page);
            OpenEventPage(page);
            OpenGuildPage(page);
        }

        partial void OpenActivityPage(NPCPage page);
        partial void OpenAtlasPage(NPCPage page);
        partial void OpenHorsePage(NPCPage page);
        partial void OpenCraftingPage(NPCPage page);
        partial void OpenRentalPage(NPCPage page);
        partial void OpenEventPage(NPCPage page);
        partial void OpenGuildPage(NPCPage page);

        public ClientUserItem[] GetGrid(GridType grid)
        {
            // HorseEquipment shares the Equipment array; any other grid type gives null.
            return grid == GridType.Inventory ? Inventory : grid == GridType.Equipment || grid == GridType.HorseEquipment ? Equipment : null;
        }

        /// <summary>Takes the bag as the server sent it, then shows it.</summary>
        public void SetInventory(ClientUserItem[] inventory)
        {
            // Slots beyond the length sent keep their previous items.
            if (inventory != null) Array.Copy(inventory, Inventory, Math.Min(inventory.Length, Inventory.Length));
            RefreshGrids();
        }

        /// <summary>After the server changed items: every cell shows its item again, and no cell stays locked.</summary>
        public void RefreshGrids()
        {
            // Null cells in the character grid are skipped.
            foreach (DXItemCell cell in InventoryBox.Grid.Grid.Concat(CharacterBox.Grid.Where(x => x != null)))
            {
                cell.Locked = false;
                cell.RefreshItem();
            }
        }

        public void ReceiveChat(string text, MessageType type)
        {
            ChatBox.ReceiveChat(text, type);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The base disposal runs first. Game is cleared only if it is still this scene, so
            // disposing an old scene leaves a newer one in place.
            if (disposing && Game == this) Game = null;
        }
    }
}
