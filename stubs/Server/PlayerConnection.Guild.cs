// Stands in for the game server's guild shop, master/student, teleport scroll and announcement handling.
using Library;
using Library.SystemModels;
using C = Library.Network.ClientPackets;
using S = Library.Network.ServerPackets;

namespace Server
{
    public partial class PlayerConnection
    {
        partial void EnterGameGuild()
        {
            Enqueue(new S.GuildInfo { Guild = Player.Guild });
            Enqueue(GetMasterInfo(null));
        }

        /// <summary>Buys a shop item into the first free inventory slot, or a level of the boost it stands for, from the guild's funds.</summary>
        public void Process(C.GuildShopBuy p)
        {
            ClientGuildInfo guild = Player.Guild;
            GuildShopItemInfo info = Globals.Find(Globals.GuildShopItemInfoList, p.Slot);
            ClientGuildMemberInfo member = guild.Members.FirstOrDefault(x => x.Index == guild.UserIndex);
            ClientGuildShopUpgradeInfo upgrade = info?.Boost == null ? null : guild.ShopUpgrades.FirstOrDefault(x => x.BoostIndex == info.Boost.Index);
            long cost = info?.Boost?.Cost ?? info?.Cost ?? 0;
            int slot = info?.Boost == null ? Player.FreeInventorySlot() : -1;
            ItemInfo item = info == null ? null : Globals.ItemInfoList.Binding.FirstOrDefault(x => string.Equals(x.ItemName, info.ItemName, StringComparison.OrdinalIgnoreCase));

            string refusal = info == null ? "There is no such guild shop item."
                : guild.GuildLevel < (info.Boost?.RequiredGuildLevel ?? info.RequiredGuildLevel) ? "Your guild's level is too low."
                : member == null || member.TotalContribution < (info.Boost?.RequiredMemberContribution ?? info.RequiredMemberContribution) ? "Your contribution is too low."
                : guild.GuildFunds < cost ? "Not enough Guild Funds."
                : info.Boost != null && (upgrade?.Level ?? 0) >= Math.Max(1, info.Boost.MaxLevel) ? "This boost is at its maximum level."
                : info.Boost == null && item == null ? "This item is not sold."
                : info.Boost == null && slot < 0 ? "Your inventory is full."
                : null;
            if (refusal != null)
            {
                Enqueue(new S.GuildShopBuy { Slot = p.Slot, Message = refusal, InventorySlot = -1 });
                Enqueue(new S.GuildInfo { Guild = guild });
                return;
            }

            guild.GuildFunds -= cost;
            ClientUserItem bought = null;
            if (info.Boost != null)
            {
                if (upgrade == null) guild.ShopUpgrades.Add(upgrade = new ClientGuildShopUpgradeInfo { BoostIndex = info.Boost.Index });
                upgrade.Level++;
            }
            else Player.Inventory[slot] = bought = new ClientUserItem(item, Math.Max(1, info.Count));
            Enqueue(new S.GuildShopBuy { Slot = p.Slot, Success = true, InventorySlot = slot, Item = bought, Message = $"Bought {info.Boost?.Name ?? info.ItemName} for {cost:#,##0} Guild Funds." });
            Enqueue(new S.GuildInfo { Guild = guild });
        }

        private S.MasterInfo GetMasterInfo(string message)
        {
            DateTime now = DateTime.Now;
            return new S.MasterInfo
            {
                Master = Player.MasterName == null ? null : new ClientPlayerInfo { Name = Player.MasterName },
                Student = Player.StudentName == null ? null : new ClientPlayerInfo { Name = Player.StudentName },
                MasterDuration = Player.MasterName == null ? TimeSpan.Zero : now - Player.MasterSince,
                StudentDuration = Player.StudentName == null ? TimeSpan.Zero : now - Player.StudentSince,
                // The master earns 1 EXP for each minute spent training the student.
                Experience = Player.StudentName == null ? 0 : (decimal)Math.Floor((now - Player.StudentSince).TotalMinutes),
                StudentCount = Player.StudentCount,
                AllowMaster = Player.AllowMaster,
                Message = message,
            };
        }

        public void Process(C.MasterSwitch p)
        {
            Player.AllowMaster = p.Allow;
            Enqueue(GetMasterInfo(null));
        }

        /// <summary>A character online with a higher level becomes the player's master, any other the player's student.</summary>
        public void Process(C.MasterRequest p)
        {
            string message;
            if (p.Name == null || !Player.OnlineLevels.TryGetValue(p.Name, out int level)) message = $"{p.Name} is not online.";
            else if (string.Equals(p.Name, Player.MasterName, StringComparison.OrdinalIgnoreCase) || string.Equals(p.Name, Player.StudentName, StringComparison.OrdinalIgnoreCase)) message = $"You are already linked with {p.Name}.";
            else if (level > Player.Level)
            {
                if (Player.MasterName != null) message = "You already have a master.";
                else
                {
                    Player.MasterName = p.Name;
                    Player.MasterSince = DateTime.Now;
                    message = $"{p.Name} is now your master.";
                }
            }
            else if (Player.StudentName != null) message = "You already have a student.";
            else
            {
                Player.StudentName = p.Name;
                Player.StudentSince = DateTime.Now;
                Player.StudentCount++;
                message = $"{p.Name} is now your student.";
            }
            Enqueue(GetMasterInfo(message));
        }

        public void Process(C.MasterRemove p)
        {
            string message = Player.MasterName == null ? "You have no master." : $"{Player.MasterName} is no longer your master.";
            Player.MasterName = null;
            Enqueue(GetMasterInfo(message));
        }

        public void Process(C.StudentRemove p)
        {
            string message = Player.StudentName == null ? "You have no student." : $"{Player.StudentName} is no longer your student.";
            Player.StudentName = null;
            Enqueue(GetMasterInfo(message));
        }

        /// <summary>Using a teleport scroll answers with the routes away from the player's map; false for any other item.</summary>
        private bool UseTeleportScroll(C.ItemUse p)
        {
            ClientUserItem item = p.Link == null ? null : Player.GetGrid(p.Link.GridType)?.ElementAtOrDefault(p.Link.Slot);
            if (p.Link?.GridType != GridType.Inventory || item?.Info?.ItemEffect != ItemEffect.UniversalTeleport) return false;
            Player.TeleportScrollSlot = p.Link.Slot;
            Enqueue(new S.UniversalTeleportList
            {
                Routes = Player.TeleportRoutes.Where(x => x.MapIndex != Player.MapIndex).Select(x => new ClientUniversalTeleportInfo
                {
                    MapIndex = x.MapIndex,
                    Name = Globals.Find(Globals.MapInfoList, x.MapIndex)?.Description,
                    MinimumLevel = x.MinimumLevel,
                    MinimumRebirth = x.MinimumRebirth,
                    RecommendedLevel = x.RecommendedLevel,
                    ProgressionRebirth = x.ProgressionRebirth,
                }).ToList(),
            });
            return true;
        }

        /// <summary>Moves the player to the route's map if the scroll is still there and the player meets the route's level and rebirth; only then is the scroll used up and the new map's NPCs sent.</summary>
        public void Process(C.UniversalTeleportSelect p)
        {
            int slot = Player.TeleportScrollSlot;
            ClientUserItem scroll = slot < 0 ? null : Player.Inventory[slot];
            ClientUniversalTeleportInfo route = Player.TeleportRoutes.FirstOrDefault(x => x.MapIndex == p.MapIndex && x.MapIndex != Player.MapIndex);
            MapInfo map = Globals.Find(Globals.MapInfoList, p.MapIndex);
            string refusal = scroll?.Info?.ItemEffect != ItemEffect.UniversalTeleport ? "You have no teleport scroll."
                : route == null || map == null ? "There is no such route."
                : Player.Level < route.MinimumLevel || Player.Stats[Stat.Rebirth] < route.MinimumRebirth ? $"{map.Description} requires level {route.MinimumLevel} and rebirth {route.MinimumRebirth}."
                : null;
            if (refusal != null)
            {
                Enqueue(new S.UniversalTeleport { Message = refusal, ScrollSlot = slot });
                return;
            }

            Player.MapIndex = map.Index;
            if (--scroll.Count <= 0) Player.Inventory[slot] = scroll = null;
            Player.TeleportScrollSlot = -1;
            Enqueue(new S.UniversalTeleport { Success = true, Message = $"You teleported to {map.Description}.", MapIndex = map.Index, Location = Player.Location, ScrollSlot = slot, Scroll = scroll });
            SendNPCsInView();
        }
    }
}
