/*
 * Supplies the English wording for every user-facing text the client takes from StringMessages:
 * chat and system notices, window titles, labels, hints, confirmation prompts and server result
 * messages. Each member is a read-write auto-property that overrides a StringMessages member, and
 * its initializer sets the English text, so a new instance already holds a complete English set
 * and any entry can later be replaced through its setter. The class and a handful of properties
 * carry ConfigPath and ConfigSection attributes, which name an ini file and group headings.
 * Entries that contain {n} tokens are composite format strings: arguments bind by index, not by
 * position, so a translation may move or repeat a token but must keep each index meaning the same
 * thing. When such a text goes through string.Format, an index the caller does not supply throws
 * FormatException, while a supplied argument the text never references is silently dropped.
 */
using System.Windows.Forms;
using Client.UserModels;
using Client.UserControls;
using Library;

namespace Client.Envir.Translations
{
    /// <summary>
    /// Declares the English message set. The ConfigPath argument is a verbatim string, so its
    /// backslashes stay literal, and the path begins with the current-directory marker, which makes
    /// it relative rather than absolute. C# runs these property initializers before the
    /// StringMessages constructor runs. Every override therefore already holds its English text
    /// while the base class is still being constructed.
    /// </summary>
    [ConfigPath(@".\Translations\EnglishMessages.ini")]
    public class EnglishMessages : StringMessages
    {
    	/// <summary>
    	/// Opens the Message group. A C# attribute binds only to the declaration directly after it,
    	/// so this ConfigSection is attached to CannotChangeGenderWhileWearingArmour alone, and the
    	/// properties that follow carry no attribute of their own. Every member is an override, so
    	/// a name that matches no virtual or abstract member of StringMessages fails to compile.
    	/// </summary>
    	[ConfigSection("Message")]
        public override string CannotChangeGenderWhileWearingArmour { get; set; } = "You cannot change gender whilst you are wearing armour.";
        public override string WearingArmourBeforeDye { get; set; } = "You need to be wearing an armour before you can apply a dye.";
        /// <summary>
        /// {0} receives the item name, so passing 'Sword' gives 'Unable to repair Sword here.' A
        /// replacement text that leaves out {0} still formats without error, but the name simply
        /// disappears from the message.
        /// </summary>
        public override string UnableToRepairHere { get; set; } = "Unable to repair {0} here.";
        /// <summary>
        /// Takes the same single {0} as UnableToRepairHere and differs only in the reason text
        /// after the comma.
        /// </summary>
        public override string UnableToRepairFullyRepaired { get; set; } = "Unable to repair {0}, it is already fully repaired.";
        /// <summary>
        /// The Unable entries from here through UnableToStoreInGuildStorage come in two shapes.
        /// Most embed an item name through {0}. UnableToTrade, the socket-layout messages
        /// (MissingItems through Mismatch) and UnableToStoreInGuildStorage contain no placeholder
        /// at all, so any argument passed to them never appears in the output.
        /// </summary>
        public override string UnableToCraft { get; set; } = "Unable to use {0} to Craft.";
        public override string UnableToFragment { get; set; } = "Unable to Fragment {0}, it cannot be Fragmented.";
        public override string UnableToSellHere { get; set; } = "Unable to Sell {0} here.";
        public override string UnableToSellHereCannotSold { get; set; } = "Unable to Sell {0}, it cannot be sold.";
        public override string UnableToLevel { get; set; } = "Unable to Level {0}.";
        public override string UnableToUseToLevel { get; set; } = "Unable to use {0} to level.";
        public override string UnableToReset { get; set; } = "Unable to Reset {0}.";
        public override string UnableToTrade { get; set; } = "Unable to trade this item.";
        public override string UnableToRefine { get; set; } = "Unable to refine {0}.";
        public override string UnableToUpgrade { get; set; } = "Unable to Upgrade {0}.";
        public override string UnableToRefineIncorrectItem { get; set; } = "Unable to use {0} to refine.";
        public override string UnableToRefineHasBeenLevelled { get; set; } = "Unable to refine {0} because it has been levelled.";
        /// <summary>
        /// The required ore is named in the text itself. Only the rejected item arrives through
        /// {0}, so passing 'Iron Ore' gives 'You cannot use Iron Ore, you must use Corundum Ore.'
        /// </summary>
        public override string UnableToRefineNeedCorundumOre { get; set; } = "You cannot use {0}, you must use Corundum Ore.";
        public override string UnableToSocketNoTarget { get; set; } = "Unable to use {0}, select a weapon or armour first.";
        public override string UnableToSocketNoMoreSockets { get; set; } = "Unable to use {0}, the target already has the maximum number of unlocked slots for its rarity.";
        public override string UnableToSocketIncorrectTarget { get; set; } = "Unable to use {0} on the selected target.";
        public override string UnableToSocketIncorrectRarity { get; set; } = "Unable to use {0}, its rarity does not match the selected target.";
        /// <summary>
        /// The slot positions are fixed words, not placeholders. UnableToSocketInvalidGem below
        /// names the same top-right slot, so the two texts describe one layout and stay consistent
        /// only if they are edited together.
        /// </summary>
        public override string UnableToSocketMissingItems { get; set; } = "Place a weapon or armour in the centre slot and a gem in the top-right slot.";
        public override string UnableToSocketInvalidGem { get; set; } = "The top-right item must be a gem of the correct type.";
        public override string UnableToSocketNoAvailableSocket { get; set; } = "There is no unlocked empty slot available.";
        /// <summary>
        /// The count of three gems is literal here, and UnableToSocketMismatch repeats it. Neither
        /// text takes the count as an argument.
        /// </summary>
        public override string UnableToSocketMissingGems { get; set; } = "Place three matching gems into the upper cells.";
        public override string UnableToSocketMismatch { get; set; } = "All three gems must be the same item.";
        public override string UnableToStoreInGuildStorage { get; set; } = "Unable to store this item in guild storage.";

        public override string OnlyBlackIronOreCanBeUsed { get; set; } = "Only Black Iron Ore can be used.";
        /// <summary>
        /// {0} stands at the very start, so the sentence opens with whatever name is supplied,
        /// followed directly by the fixed comparison with the main accessory.
        /// </summary>
        public override string DoesntHaveSameStats { get; set; } = "{0} doesnt have the same stats as the main accessory.";
        /// <summary>
        /// The three full-container notices take no arguments and differ only in which container
        /// they name.
        /// </summary>
        public override string NoFreeSpaceInInventory { get; set; } = "No Free Space in Inventory.";
        public override string NoFreeSpaceInStorage { get; set; } = "No Free Space in Storage.";
        public override string NoFreeSpaceInCompanionInventory { get; set; } = "No Free Space in companion's Inventory.";

        /// <summary>
        /// The five weapon-energy notices share one sentence frame and differ only in the skill
        /// name. That name is literal text rather than a placeholder, so each skill has its own
        /// entry to translate.
        /// </summary>
        public override string WeaponEnergyFlamingSword { get; set; } = "Energy builds up within your weapon, Flaming Sword is ready.";
        public override string WeaponEnergyDragonRise { get; set; } = "Energy builds up within your weapon, Dragon Rise is ready.";
        public override string WeaponEnergyBladeStorm { get; set; } = "Energy builds up within your weapon, Blade Storm is ready.";
        public override string WeaponEnergyDefensiveBlow { get; set; } = "Energy builds up within your weapon, Defensive Blow is ready.";
        public override string WeaponEnergyOffensiveBlow { get; set; } = "Energy builds up within your weapon, Offensive Blow is ready.";

        public override string LevelIncreased { get; set; } = "Level Increased";
        /// <summary>
        /// The custom format #,##0.# groups thousands and keeps at most one decimal, rounding
        /// anything beyond it. 1234.56 prints 'Experience Gained 1,234.6'. 1500 prints '1,500' with
        /// no trailing '.0'. 0.04 prints '0', because the 0 before the point forces one digit. The
        /// group and decimal symbols come from whatever culture the formatting uses.
        /// </summary>
        public override string GainedExperience { get; set; } = "Experience Gained {0:#,##0.#}";
        /// <summary>
        /// Uses the same #,##0.# specifier as GainedExperience, and the sentence's own period
        /// follows the number. A loss of 2500.27 reads 'Experience Lost 2,500.3.'
        /// </summary>
        public override string LostExperience { get; set; } = "Experience Lost {0:#,##0.#}.";
        /// <summary>
        /// Takes two arguments, both formatted with #,##0.#: character experience in {0} and weapon
        /// experience in {1}. (1200, 35.5) gives 'Experience Gained 1,200, Weapon Experience 35.5.'
        /// </summary>
        public override string GainedExperienceAndWeaponExperience { get; set; } = "Experience Gained {0:#,##0.#}, Weapon Experience {1:#,##0.#}.";
        /// <summary>
        /// Only {0} is used. The refine-ready clause is fixed text, so a second argument passed to
        /// this entry never appears.
        /// </summary>
        public override string GainedExperienceAndReadyForRefine { get; set; } = "Experience Gained {0:#,##0.#}, Your weapon is ready for refine.";
        /// <summary>
        /// ItemGained takes only the name. ItemsGained, below, adds a count as {1} after a literal
        /// x, so ('Potion', 5) gives 'You gained Potion x5.' The count has no format specifier, so
        /// 1000 prints '1000' without a group separator.
        /// </summary>
        public override string ItemGained { get; set; } = "You gained {0}.";
        public override string ItemsGained { get; set; } = "You gained {0} x{1}.";
        public override string NothingHappen { get; set; } = "Nothing happen to your {0}";
        public override string NotEnoughCurrency { get; set; } = "Not enough {0}.";
        /// <summary>
        /// {0} is the item and {1} the element. ItemStatsEffected below drops the 'New Element'
        /// wording and takes a free-form {1} instead.
        /// </summary>
        public override string ItemStatsNewElement { get; set; } = "Your {0} has been effected: New Element {1}";
        public override string ItemStatsEffected { get; set; } = "Your {0} has been effected: {1}";
        public override string ItemDurabilityDrop { get; set; } = "Your item {0} has dropped to durability 0";
        public override string RefineSuccess { get; set; } = "Your Refine has been placed successfully, please collect your weapon in {0}";
        /// <summary>
        /// The leading hyphen is part of the text, so the name appears as '-Name has joined the
        /// group.' GroupRemove has the same hyphen.
        /// </summary>
        public override string GroupJoin { get; set; } = "-{0} has joined the group.";
        public override string GroupRemove { get; set; } = "-{0} has left the group.";
        /// <summary>
        /// {0} is the enemy guild and {1} fills whatever follows 'for'. GuildWarFinished uses only
        /// the guild name, in {0}.
        /// </summary>
        public override string GuildWarStarted { get; set; } = "You are at war with {0} for {1}";
        public override string GuildWarFinished { get; set; } = "Your war with {0} has ended.";

        /// <summary>
        /// These are companion versions of ItemGained and ItemsGained with the same argument order:
        /// the name in {0} and the count in {1}.
        /// </summary>
        public override string CompanionItemGained { get; set; } = "Your companion gained {0}.";
        public override string CompanionItemsGained { get; set; } = "Your companion gained {0} x{1}.";
        /// <summary>
        /// The skill toggles come in Use/DoNotUse pairs, each a complete sentence. The displayed
        /// skill name comes from the value, so the DestructiveSurge pair shows 'Destructive Blow'.
        /// </summary>
        public override string UseThrusting { get; set; } = "Use Thrusting.";
        public override string DoNotUseThrusting { get; set; } = "Do not use Thrusting.";
        public override string UseHalfMoon { get; set; } = "Use Half Moon Strike.";
        public override string DoNotUseHalfMoon { get; set; } = "Do not use Half Moon Strike.";
        public override string UseDestructiveSurge { get; set; } = "Use Destructive Blow.";
        public override string DoNotUseDestructiveSurge { get; set; } = "Do not use Destructive Blow.";
        public override string UseFlameSplash { get; set; } = "Use Flame Splash.";
        public override string DoNotUseFlameSplash { get; set; } = "Do not use Flame Splash.";

        /// <summary>
        /// The square brackets are literal. The On and Off texts are complete, independent strings,
        /// not built from a shared prefix.
        /// </summary>
        public override string GameSceneAutoRunOn { get; set; } = "[AutoRun: On]";
        public override string GameSceneAutoRunOff { get; set; } = "[AutoRun: Off]";
        /// <summary>
        /// Every GameScene message from here through GameSceneWearTooHeavy takes exactly one
        /// argument, {0}, which names the skill or item. The reason text is fixed in each entry.
        /// </summary>
        public override string GameSceneSkillReady { get; set; } = "{0} is now Ready.";
        public override string GameSceneCastInCooldown { get; set; } = "Unable to cast {0}, it is still on Cooldown.";
        public override string GameSceneCastInCombat { get; set; } = "Unable to cast {0} whilst in combat";
        public override string GameSceneCastNoEnoughHealth { get; set; } = "Unable to cast {0}, You do not have enough Health.";
        public override string GameSceneCastNoEnoughMana { get; set; } = "Unable to cast {0}, You do not have enough Mana.";
        public override string GameSceneCastTooFar { get; set; } = "Unable to cast {0}, Your target is too far.";
        public override string GameSceneThrowTooFar { get; set; } = "Unable to throw {0}, Your target is too far.";
        public override string GameSceneHoldTooHeavy { get; set; } = "Unable to hold {0}, it is too heavy.";
        public override string GameSceneNeedFishingRod { get; set; } = "Unable to hold {0}, must be holding fishing rod.";
        public override string GameSceneWearTooHeavy { get; set; } = "Unable to wear {0}, it is too heavy.";

        /// <summary>
        /// Both chat-layout confirmations are fixed words with no placeholder.
        /// </summary>
        public override string ChatLayoutLoaded { get; set; } = "Chat Layout Loaded";
        public override string ChatLayoutSaved { get; set; } = "Chat Layout Saved";

        /// <summary>
        /// {0} is the sender name, placed before the final period.
        /// </summary>
        public override string MailNew { get; set; } = "You have received a new mail from {0}.";
        public override string CommunicationCannotDeleteMailWithItems { get; set; } = "You cannot delete a mail with items inside";

        /// <summary>
        /// None of the dungeon entry refusals take arguments, so the level or group-size limits do
        /// not appear in these texts.
        /// </summary>
        public override string DungeonAlreadyInInstance { get; set; } = "You are already in an instance.";
        public override string DungeonRegionNotConfigured { get; set; } = "Connect Region not configured for this instance.";
        public override string DungeonNotCorrectLevel { get; set; } = "You are not the correct level.";
        public override string DungeonInGroup { get; set; } = "You must be in a group.";
        public override string DungeonNotEnoughPeople { get; set; } = "There are not enough people in your group.";
        public override string DungeonTooManyPeople { get; set; } = "There are too many people in your group.";
        public override string DungeonInGuild { get; set; } = "You must be in a guild.";
        public override string DungeonInCastle { get; set; } = "Your guild must own a castle.";
        /// <summary>
        /// These are the Dungeon Finder window captions. DungeonFinderSortLevel and
        /// DungeonFinderLevelLabel hold the same word, as do DungeonFinderSortPlayerCount and
        /// DungeonFinderPlayerCountLabel. Each is a separate property, so each can be translated
        /// independently.
        /// </summary>
        public override string DungeonFinderTitle { get; set; } = "Dungeon Finder";
        public override string DungeonFinderDungeonsTab { get; set; } = "Dungeons";
        public override string DungeonFinderRaidsTab { get; set; } = "Raids";
        public override string DungeonFinderNameLabel { get; set; } = "Name:";
        public override string DungeonFinderTypeLabel { get; set; } = "Type:";
        public override string DungeonFinderSearchButton { get; set; } = "Search";
        public override string DungeonFinderJoinButton { get; set; } = "Join Instance";
        public override string DungeonFinderSortName { get; set; } = "Name";
        public override string DungeonFinderSortLevel { get; set; } = "Level";
        public override string DungeonFinderSortPlayerCount { get; set; } = "Player Count";
        /// <summary>
        /// The confirm message and its caption form one prompt pair. Neither takes arguments.
        /// </summary>
        public override string DungeonFinderConfirmMessage { get; set; } = "Your group will be teleported to the instance. Are you ready?";
        public override string DungeonFinderConfirmCaption { get; set; } = "Instance Confirmation";
        public override string DungeonFinderLevelLabel { get; set; } = "Level";
        public override string DungeonFinderPlayerCountLabel { get; set; } = "Player Count";
        /// <summary>
        /// 'Any' sits with the Solo, Group, Guild and Castle type words that follow. Each is a
        /// standalone entry.
        /// </summary>
        public override string DungeonFinderAny { get; set; } = "Any";
        public override string DungeonFinderTypeSolo { get; set; } = "Solo";
        public override string DungeonFinderTypeGroup { get; set; } = "Group";
        public override string DungeonFinderTypeGuild { get; set; } = "Guild";
        public override string DungeonFinderTypeCastle { get; set; } = "Castle";
        /// <summary>
        /// The text itself marks the feature as not enabled. MarketPlaceDialogFavouriteDisabledHint
        /// holds the same words as a separate property.
        /// </summary>
        public override string DungeonFinderFavouriteHint { get; set; } = "Favourite (NOT YET ENABLED)";

        /// <summary>
        /// {0} receives a gender word, so passing 'Male' gives 'You are already a Male.'
        /// </summary>
        public override string CharacterSameGender { get; set; } = "You are already a {0}.";
        /// <summary>
        /// The logout and exit-game refusals for combat have parallel wording but are separate
        /// entries.
        /// </summary>
        public override string LogoutInCombat { get; set; } = "Unable to logout whilst in combat.";
        public override string ExitInCombat { get; set; } = "Unable to exit game whilst in combat.";
        public override string FilterConfigSaved { get; set; } = "Drop filters have been saved to your configuration";

        public override string GroupMemberLimit { get; set; } = "Group member limit has been reached";
        public override string GroupNotLeader { get; set; } = "You are not the leader of your group.";
        public override string GroupAlreadyGrouped { get; set; } = "You are already in a group.";
        public override string GroupSelf { get; set; } = "You cannot group with yourself";
        /// <summary>
        /// {0} is a plain number of seconds with no specifier, so 30 gives 'Cannot request to join
        /// group for another 30 seconds.' The unit word is fixed, so 1 still reads 'seconds'.
        /// </summary>
        public override string GroupLFGRequestDelay { get; set; } = "Cannot request to join group for another {0} seconds.";
        public override string GroupLFGRequestSent { get; set; } = "Request to join group has been sent.";
        public override string GroupDialogNotAllowingGroupMessage { get; set; } = "You are not currently allowing group.";
        public override string GroupDialogCreateLFGButtonHint { get; set; } = "Create LFG";
        public override string GroupLFGWindowTitle { get; set; } = "Looking for Group";
        /// <summary>
        /// The one-hour listing duration is written into the text rather than passed as an
        /// argument.
        /// </summary>
        public override string GroupLFGWindowDescription { get; set; } = "Enter the name, size and type of the group you are looking for. Your listing stays active for 1 hour or until you disable it.";
        public override string GroupLFGEnableButton { get; set; } = "Enable";
        public override string GroupLFGDisableButton { get; set; } = "Disable";
        public override string GroupLFGUpdateButton { get; set; } = "Update";
        public override string GroupLFGNameLabel { get; set; } = "Group Name";

        /// <summary>
        /// Both market errors carry the 'Error:' prefix inside the text itself.
        /// </summary>
        public override string MarketNoItemSelected { get; set; } = "Error: No Item selected.";
        public override string MarketInvalidPrice { get; set; } = "Error: Invalid Price.";

        /// <summary>
        /// {0} is wrapped in single quotes that are part of the string.
        /// </summary>
        public override string BuySellOverweight { get; set; } = "You do not have enough weight to buy any '{0}'.";
        /// <summary>
        /// The placeholders are out of order. {1}, the currency, appears first in the sentence and
        /// {0}, the item, second. Arguments bind by index, so ('Sword', 'Gold') gives "You do not
        /// have enough Gold to buy a 'Sword'." A translation may reorder the two as long as each
        /// index keeps its meaning.
        /// </summary>
        public override string BuySellNeedCurrency { get; set; } = "You do not have enough {1} to buy a '{0}'.";

        public override string QuestSelectReward { get; set; } = "Please select a reward.";

        /// <summary>
        /// CompanionNeedTicket names the ticket literally, while CompanionNeedItem leaves the
        /// required item to {0}.
        /// </summary>
        public override string CompanionNeedTicket { get; set; } = "You need a Companion Ticket to unlock a new appearance";
        public override string CompanionNeedItem { get; set; } = "You need a {0} to unlock a new appearance";

        /// <summary>
        /// Each refinement-stone requirement fixes its material and quantity in the text: x4, x4,
        /// x4, x2 and x1. None takes arguments, so the shown amounts are exactly what these strings
        /// say.
        /// </summary>
        public override string RefineNeedIronOre { get; set; } = "You need Iron Ore x4 to create a Refinement Stone";
        public override string RefineNeedSilverOre { get; set; } = "You need Silver Ore x4 to create a Refinement Stone";
        public override string RefineNeedDiamond { get; set; } = "You need Diamond x4 to create a Refinement Stone";
        public override string RefineNeedGoldOre { get; set; } = "You need Gold Ore x2 to create a Refinement Stone";
        public override string RefineNeedCrystal { get; set; } = "You need Crystal x1 to create a Refinement Stone";
        /// <summary>
        /// Unlike its neighbours, this entry concerns gold and states no quantity.
        /// </summary>
        public override string RefineNeedGold { get; set; } = "You cannot afford to offer this amount of gold.";
        /// <summary>
        /// The master-refine requirements follow the same fixed pattern. Fragment (I) and (II) need
        /// x10, Fragment (III) needs 'at least 1x', and the stone needs x1.
        /// </summary>
        public override string RefineNeedFragmentI { get; set; } = "You need Fragment (I) x10 to Master Refine";
        public override string RefineNeedFragmentII { get; set; } = "You need Fragment (II) x10 to Master Refine";
        public override string RefineNeedFragmentIII { get; set; } = "You need at least 1x Fragment (III) to Master Refine";
        public override string RefineNeedRefinementStone { get; set; } = "You need Refinement Stone x1 to Master Refine";

        /// <summary>
        /// There are two spectator-mode warnings, one for combat and one for the safezone rule.
        /// Neither takes arguments.
        /// </summary>
        public override string SpectatorModeWarningInCombat { get; set; } = "Unable to observe whilst in combat.";
        public override string SpectatorModeWarningInSafezone { get; set; } = "You can only change spectator mode whilst in safezone.";
        /// <summary>
        /// {0} follows a single space with no closing punctuation, so the argument is appended as
        /// it is passed.
        /// </summary>
        public override string ScreenshotSaved { get; set; } = "Screenshot Saved {0}";

        /// <summary>
        /// Opens the Common group. As in the Message group, the attribute attaches only to
        /// CommonControlApply, the property directly below it.
        /// </summary>
        [ConfigSection("Common")]
        public override string CommonControlApply { get; set; } = "Apply";
        public override string CommonControlCancel { get; set; } = "Cancel";
        public override string CommonControlClose { get; set; } = "Close";
        public override string CommonControlNoneSelected { get; set; } = "None selected";
        /// <summary>
        /// {0} is a count, so 3 gives '3 selected'. The format alone would print '0 selected' for
        /// zero, and CommonControlNoneSelected exists alongside it with its own wording.
        /// </summary>
        public override string CommonControlSelectedCount { get; set; } = "{0} selected";
        /// <summary>
        /// The three mini-map hints are plain labels with no placeholder.
        /// </summary>
        public override string CommonControlMiniMapSizeHint { get; set; } = "Toggle Size";
        public override string CommonControlMiniMapTransparencyHint { get; set; } = "Toggle Transparency";
        public override string CommonControlMiniMapBigMapHint { get; set; } = "Toggle Big Map";
        public override string BigMapRecenterButtonLabel { get; set; } = "Recenter";
        /// <summary>
        /// The instruction text is fixed and takes no arguments.
        /// </summary>
        public override string BigMapAutoPathHint { get; set; } = "Double-click an NPC or the map to start auto pathing.";
        public override string BigMapNPCTabLabel { get; set; } = "NPC";
        public override string BigMapMonsterTabLabel { get; set; } = "Monsters";
        public override string CommonControlConfirm { get; set; } = "Confirm";
        public override string CommonControlExit { get; set; } = "Exit";
        public override string CommonControlNo { get; set; } = "No";
        public override string CommonControlOk { get; set; } = "Ok";
        public override string CommonControlSelect { get; set; } = "Select";
        public override string CommonControlYes { get; set; } = "Yes";
        /// <summary>
        /// Both suffixes begin with a space, so they can be appended directly after an item name:
        /// 'Potion' followed by CommonQuestItemSuffix gives 'Potion (Quest)'. Removing the leading
        /// space would join the suffix to the name.
        /// </summary>
        public override string CommonQuestItemSuffix { get; set; } = " (Quest)";
        public override string CommonItemPartSuffix { get; set; } = " [Part]";

        public override string MarketPlaceNoRecords { get; set; } = "No Records";

        /// <summary>
        /// {0} follows a colon and a space, so 'First Kill' gives 'Milestone achieved: First Kill'.
        /// </summary>
        public override string MilestoneAchievedFormat { get; set; } = "Milestone achieved: {0}";

        public override string CaptionDialogTitle { get; set; } = "Caption";
        public override string CaptionDialogLabel { get; set; } = "Caption:";
        /// <summary>
        /// This is a four-line hint; each \n escape is a line feed. {0} and {1} are the lower and
        /// upper length bounds, so (3, 15) gives 'Length: between 3 and 15 characters.' on the
        /// third line.
        /// </summary>
        public override string CaptionDialogHelpHint { get; set; } = "Caption.\nAccepted characters: a-z A-Z 0-9.\nLength: between {0} and {1} characters.\nAvoid harmful and racist words.";
        public override string CaptionDialogChangeButton { get; set; } = "Change";

        /// <summary>
        /// These are common caption words. CommonUpgrade and CommonUpgradeItemQuestion differ only
        /// by the question form.
        /// </summary>
        public override string CommonControlDefaults { get; set; } = "Defaults";
        public override string CommonAmount { get; set; } = "Amount";
        public override string CommonDropItem { get; set; } = "Drop Item";
        public override string CommonItemSplit { get; set; } = "Item Split";
        public override string CommonUpgrade { get; set; } = "Upgrade";
        public override string CommonUpgradeItemQuestion { get; set; } = "Upgrade Item?";

        /// <summary>
        /// The class names and gender words are plain labels. The RankingDialogClass entries
        /// further down repeat the class words as separate properties.
        /// </summary>
        public override string CommonClassWarrior { get; set; } = "Warrior";
        public override string CommonClassWizard { get; set; } = "Wizard";
        public override string CommonClassTaoist { get; set; } = "Taoist";
        public override string CommonClassAssassin { get; set; } = "Assassin";
        public override string CommonGenderMale { get; set; } = "Male";
        public override string CommonGenderFemale { get; set; } = "Female";

        /// <summary>
        /// These are the colour picker labels. 'None' and 'No Colour' are distinct entries.
        /// </summary>
        public override string CommonControlColourPickerTitle { get; set; } = "Colour Picker";
        public override string CommonControlColourPickerRedLabel { get; set; } = "Red";
        public override string CommonControlColourPickerGreenLabel { get; set; } = "Green";
        public override string CommonControlColourPickerBlueLabel { get; set; } = "Blue";
        public override string CommonControlColourPickerColourLabel { get; set; } = "Colour:";
        public override string CommonControlColourPickerNoneLabel { get; set; } = "None";
        public override string CommonControlColourPickerEmptyLabel { get; set; } = "No Colour";

        /// <summary>
        /// These are the configuration window tab titles. Each tab's own labels follow in separate
        /// groups.
        /// </summary>
        public override string CommonControlConfigWindowTitle { get; set; } = "Configuration";
        public override string CommonControlConfigWindowGraphicsTabLabel { get; set; } = "Graphics";
        public override string CommonControlConfigWindowSoundTabLabel { get; set; } = "Sound";
        public override string CommonControlConfigWindowGameTabLabel { get; set; } = "Game";
        public override string CommonControlConfigWindowNetworkTabLabel { get; set; } = "Network";
        public override string CommonControlConfigWindowColoursTabLabel { get; set; } = "Colours";

        /// <summary>
        /// The Graphics tab labels end with a colon. The later Draw Effects and Draw Weather labels
        /// in this class have none.
        /// </summary>
        public override string CommonControlConfigWindowGraphicsTabFullScreenLabel { get; set; } = "Full Screen:";
        public override string CommonControlConfigWindowGraphicsTabGameSizeLabel { get; set; } = "Game Size:";
        public override string CommonControlConfigWindowGraphicsTabWindowScaleLabel { get; set; } = "Window Scale:";
        public override string CommonControlConfigWindowGraphicsTabWindowScaleAutomaticLabel { get; set; } = "Automatic";
        public override string CommonControlConfigWindowGraphicsTabVSyncLabel { get; set; } = "V-Sync:";
        public override string CommonControlConfigWindowGraphicsTabLimitFPSLabel { get; set; } = "Limit FPS:";
        public override string CommonControlConfigWindowGraphicsTabSmoothMoveLabel { get; set; } = "Smooth Move:";
        public override string CommonControlConfigWindowGraphicsTabClipMouseLabel { get; set; } = "Clip Mouse:";
        public override string CommonControlConfigWindowGraphicsTabDebugLabelLabel { get; set; } = "Debug Label:";
        public override string CommonControlConfigWindowGraphicsTabLanguageLabel { get; set; } = "Language:";

        /// <summary>
        /// The Sound tab has one background toggle and five volume labels, each ending with a
        /// colon.
        /// </summary>
        public override string CommonControlConfigWindowSoundTabBackgroundSoundLabel { get; set; } = "Background Sound:";
        public override string CommonControlConfigWindowSoundTabSystemVolumeLabel { get; set; } = "System Volume:";
        public override string CommonControlConfigWindowSoundTabMusicVolumeLabel { get; set; } = "Music Volume:";
        public override string CommonControlConfigWindowSoundTabPlayerVolumeLabel { get; set; } = "Player Volume:";
        public override string CommonControlConfigWindowSoundTabMonsterVolumeLabel { get; set; } = "Monster Volume:";
        public override string CommonControlConfigWindowSoundTabMagicVolumeLabel { get; set; } = "Magic Volume:";

        /// <summary>
        /// These are the Game tab labels. The GroundLoot entries mixed in here take placeholders,
        /// while their neighbours do not.
        /// </summary>
        public override string CommonControlConfigWindowGameTabItemNameLabel { get; set; } = "Item Names:";
        public override string GroundLootDenseLabel { get; set; } = "Compact Loot Piles";
        /// <summary>
        /// The Ctrl and scroll gesture is described in fixed text, with no placeholder for the key.
        /// </summary>
        public override string GroundLootDenseHint { get; set; } = "Show one item and rarity glow per tile. Hold Ctrl and scroll to select a specific drop.";
        /// <summary>
        /// {0} is the drop count with no specifier, so 12 gives '12 drops'. The word stays plural
        /// for 1.
        /// </summary>
        public override string GroundLootCount { get; set; } = "{0} drops";
        /// <summary>
        /// Three arguments describe a page window: {0} is the first shown, {1} the last shown and
        /// {2} the total. (1, 5, 12) gives '1-5 / 12 (scroll)'. The values print exactly as passed,
        /// so whether counting starts at 0 or 1 depends on the caller.
        /// </summary>
        public override string GroundLootPage { get; set; } = "{0}-{1} / {2} (scroll)";
        public override string CommonControlConfigWindowGameTabMonsterNameLabel { get; set; } = "Monster Names:";
        public override string CommonControlConfigWindowGameTabPlayerNameLabel { get; set; } = "Player Names:";
        public override string CommonControlConfigWindowGameTabNPCNameLabel { get; set; } = "NPC Names:";
        public override string CommonControlConfigWindowGameTabUserHealthLabel { get; set; } = "User Health:";
        public override string CommonControlConfigWindowGameTabMonsterHealthLabel { get; set; } = "Monster Health:";
        public override string CommonControlConfigWindowGameTabDamageNumbersLabel { get; set; } = "Dmg Numbers:";
        public override string CommonControlConfigWindowGameTabDrawParticlesLabel { get; set; } = "Draw Particles:";
        public override string CommonControlConfigWindowGameTabDisplayHelmetLabel { get; set; } = "Display Helmet:";
        public override string CommonControlConfigWindowGameTabHideChatBarLabel { get; set; } = "Hide Chat Bar:";
        public override string CommonControlConfigWindowGameTabHideChatBarHint { get; set; } = "Hide chat bar when not active.";
        public override string CommonControlConfigWindowGameTabEscapeCloseAllLabel { get; set; } = "Escape Close All:";
        /// <summary>
        /// CommonControlConfigWindowUITabShiftOpenChatLabel in the Client compatibility group holds
        /// a differently spaced version of this label as a separate property.
        /// </summary>
        public override string CommonControlConfigWindowGameTabShiftOpenChatLabel { get; set; } = "Shift + 1  Open Chat:";
        /// <summary>
        /// This hint has the same text as CommonControlConfigWindowUITabShiftOpenChatHint in the
        /// Client compatibility group. The two are independent properties.
        /// </summary>
        public override string CommonControlConfigWindowGameTabShiftOpenChatHint { get; set; } = "If turned on, Pressing Shift + 1 will open chat, if this is off you will use Quick Slot 1";
        public override string CommonControlConfigWindowGameTabRightClickDeTargetLabel { get; set; } = "Right Click De-Target:";
        public override string CommonControlConfigWindowGameTabRightClickDeTargetHint { get; set; } = "If turned on, Right clicking to move away will also remove monster target.";
        public override string CommonControlConfigWindowGameTabPvPAttackWithoutShiftLabel { get; set; } = "PvP attack without Shift:";
        /// <summary>
        /// The hint spells out both the enabled behaviour and the exception for forced ground
        /// attacks.
        /// </summary>
        public override string CommonControlConfigWindowGameTabPvPAttackWithoutShiftHint { get; set; } = "Allows melee attacks on a selected player or player pet without holding Shift. Forced attacks on empty ground still require Shift.";
        /// <summary>
        /// Unlike the colon-terminated labels above, these have no trailing colon. The Client
        /// compatibility group holds colon-terminated copies of Log Chat, Draw Effects and Draw
        /// Weather under GameTab names.
        /// </summary>
        public override string CommonControlConfigWindowGameTabMonsterBoxVisibleLabel { get; set; } = "Show Monster Info";
        public override string CommonControlConfigWindowUITabLogChatLabel { get; set; } = "Log Chat";
        public override string CommonControlConfigWindowGraphicsTabDrawEffectsLabel { get; set; } = "Draw Effects";
        public override string CommonControlConfigWindowGraphicsTabDrawWeatherLabel { get; set; } = "Draw Weather";
        public override string CommonControlConfigWindowGameTabShowTargetOutlineLabel { get; set; } = "Target Outline";
        public override string CommonControlConfigWindowGameTabObservableLabel { get; set; } = "Observable";
        public override string CommonControlConfigWindowUITabKeyBindButtonLabel { get; set; } = "Key Binds";

        /// <summary>
        /// The Network tab labels are plain words with no colons.
        /// </summary>
        public override string CommonControlConfigWindowNetworkTabUseNetworkConfigLabel { get; set; } = "Use Config";
        public override string CommonControlConfigWindowNetworkTabUseIPAddressLabel { get; set; } = "IP Address";
        public override string CommonControlConfigWindowNetworkTabUsePortLabel { get; set; } = "Port";

        /// <summary>
        /// There is one chat-colour label per chat channel or text kind. The ChatOptionsPanel
        /// entries further down repeat most of these words with a trailing colon.
        /// </summary>
        public override string CommonControlConfigWindowColoursTabLocalChatLabel { get; set; } = "Local Chat";
        public override string CommonControlConfigWindowColoursTabGMWhisperInLabel { get; set; } = "GM Whisper In";
        public override string CommonControlConfigWindowColoursTabWhisperInLabel { get; set; } = "Whisper In";
        public override string CommonControlConfigWindowColoursTabWhisperOutLabel { get; set; } = "Whisper Out";
        public override string CommonControlConfigWindowColoursTabGroupChatLabel { get; set; } = "Group Chat";
        public override string CommonControlConfigWindowColoursTabGuildChatLabel { get; set; } = "Guild Chat";
        public override string CommonControlConfigWindowColoursTabShoutChatLabel { get; set; } = "Shout Chat";
        public override string CommonControlConfigWindowColoursTabGlobalChatLabel { get; set; } = "Global Chat";
        public override string CommonControlConfigWindowColoursTabObserverChatLabel { get; set; } = "Observer Chat";
        public override string CommonControlConfigWindowColoursTabHintTextLabel { get; set; } = "Hint Text";
        public override string CommonControlConfigWindowColoursTabSystemTextLabel { get; set; } = "System Text";
        public override string CommonControlConfigWindowColoursTabGainsTextLabel { get; set; } = "Gains Text";
        public override string CommonControlConfigWindowColoursTabAnnouncementsLabel { get; set; } = "Announcements";
        public override string CommonControlConfigWindowColoursTabResetColoursButtonLabel { get; set; } = "Reset All";

        /// <summary>
        /// The qualifier in parentheses is part of each outline-colour text, not a placeholder.
        /// </summary>
        public override string CommonControlConfigWindowTargetColoursTabMonsterLowLabel { get; set; } = "Monster (Low)";
        public override string CommonControlConfigWindowTargetColoursTabMonsterSameLabel { get; set; } = "Monster (Same)";
        public override string CommonControlConfigWindowTargetColoursTabMonsterHighLabel { get; set; } = "Monster (High)";
        public override string CommonControlConfigWindowTargetColoursTabMonsterFriendlyLabel { get; set; } = "Monster (Friendly)";
        public override string CommonControlConfigWindowTargetColoursTabNPCLabel { get; set; } = "NPC";
        public override string CommonControlConfigWindowTargetColoursTabPlayerFriendlyLabel { get; set; } = "Player (Friendly)";
        public override string CommonControlConfigWindowTargetColoursTabPlayerEnemyLabel { get; set; } = "Player (Enemy)";

        /// <summary>
        /// The tip names the Escape key in brackets as fixed text.
        /// </summary>
        public override string CommonControlDXKeyBindWindowTitle { get; set; } = "Key Binds";
        public override string CommonControlDXKeyBindWindowTipLabel { get; set; } = "[Escape] to undo changes to current Key Bind";
        /// <summary>
        /// The confirm message and caption for resetting all key bindings. Neither takes arguments.
        /// </summary>
        public override string CommonControlDXKeyBindWindowDefaultConfirmMessage { get; set; } = "Are you sure you want to reset ALL keybinds back to the default settings?";
        public override string CommonControlDXKeyBindWindowDefaultConfirmCaption { get; set; } = "Reset Key Binds";

        /// <summary>
        /// The stat abbreviations are literal. The MainPanel labels further down hold the same
        /// abbreviations as separate entries.
        /// </summary>
        public override string CommonStatusAC { get; set; } = "AC";
        public override string CommonStatusMR { get; set; } = "MR";
        public override string CommonStatusDC { get; set; } = "DC";
        public override string CommonStatusMC { get; set; } = "MC";
        public override string CommonStatusSC { get; set; } = "SC";
        public override string CommonStatusHealth { get; set; } = "Health";
        public override string CommonStatusMana { get; set; } = "Mana";
        /// <summary>
        /// 'E.Att' matches the text of CharacterCharacterTabStatsElementAttackTabLabel, but the two
        /// are separate properties.
        /// </summary>
        public override string CommonStatusElementAttack { get; set; } = "E.Att";
        /// <summary>
        /// These are the element names. The MagicDialogSchool entries later repeat Fire through
        /// Physical separately.
        /// </summary>
        public override string CommonStatusFire { get; set; } = "Fire";
        public override string CommonStatusIce { get; set; } = "Ice";
        public override string CommonStatusLightning { get; set; } = "Lightning";
        public override string CommonStatusWind { get; set; } = "Wind";
        public override string CommonStatusHoly { get; set; } = "Holy";
        public override string CommonStatusDark { get; set; } = "Dark";
        public override string CommonStatusPhantom { get; set; } = "Phantom";
        public override string CommonStatusPhysical { get; set; } = "Physical";

        /// <summary>
        /// Opens the Scenes group, and the attribute attaches only to
        /// LoginConnectionAttemptMessage. In that property, {0} is the attempt number and follows
        /// the colon with no space, so 3 gives 'Attempt:3' on the second line.
        /// </summary>
        [ConfigSection("Scenes")]
        public override string LoginConnectionAttemptMessage { get; set; } = "Attempting to connect to the server.\nAttempt:{0}";
        public override string LoginConnectionAttemptCaption { get; set; } = "Connecting";
        /// <summary>
        /// A two-line loading text joined by \n, with no placeholders.
        /// </summary>
        public override string LoginLoadingMessage { get; set; } = "Loading Client Information...\nPlease wait...";
        public override string LoginLoadingCaption { get; set; } = "Loading";

        public override string LoginDialogTitle { get; set; } = "Enter your Email and Password";
        /// <summary>
        /// Three lines separated by \n, where {0} is the maximum e-mail length, so 50 gives 'Max
        /// Length: 50 characters.' The same text reappears in NewAccountDialogEMailHelpHint,
        /// ChangePasswordEMailHelpHint, RequestResetPasswordEMailHelpHint and
        /// RequestActivationKeyEMailHelpHint, each a separate property.
        /// </summary>
        public override string LoginDialogEMailHelpHint { get; set; } = "E-Mail Address.\nFormat: Example@Example.Com.\nMax Length: {0} characters.";
        public override string LoginDialogPasswordHelpHint { get; set; } = "Password.\nAccepted characters:Any non-white space character.\nLength: between {0} and {1} characters.";
        /// <summary>
        /// The login screen button and checkbox labels take no arguments.
        /// </summary>
        public override string LoginDialogLoginButtonLabel { get; set; } = "Log In";
        public override string LoginDialogExitButtonLabel { get; set; } = "Exit Game";
        public override string LoginDialogRankingButtonLabel { get; set; } = "Rankings";
        public override string LoginDialogOptionButtonLabel { get; set; } = "Options";
        public override string LoginDialogNewAccountButtonLabel { get; set; } = "New Account";
        public override string LoginDialogChangePasswordButtonLabel { get; set; } = "Change Password";
        public override string LoginDialogRememberCheckBoxLabel { get; set; } = "Remember Details?";
        public override string LoginDialogForgotPasswordLabel { get; set; } = "Forgot Password?";

        /// <summary>
        /// These are the account creation labels. Both password fields read 'Password:' but are
        /// separate entries.
        /// </summary>
        public override string NewAccountDialogTitle { get; set; } = "Account Creation";
        public override string NewAccountDialogCreateButtonLabel { get; set; } = "Create";
        public override string NewAccountDialogEMailLabel { get; set; } = "E-Mail:";
        public override string NewAccountDialogPassword1Label { get; set; } = "Password:";
        public override string NewAccountDialogPassword2Label { get; set; } = "Password:";
        public override string NewAccountDialogRealNameLabel { get; set; } = "Real Name:";
        public override string NewAccountDialogBirthDateLabel { get; set; } = "Birth Date:";
        public override string NewAccountDialogReferralLabel { get; set; } = "Referral:";

        public override string NewAccountDialogEMailHelpHint { get; set; } = "E-Mail Address.\nFormat: Example@Example.Com.\nMax Length: {0} characters.";
        public override string NewAccountDialogPassword1HelpHint { get; set; } = "Password.\nAccepted characters: Any non-white space character.\nLength: between {0} and {1} characters.";
        public override string NewAccountDialogPassword2HelpHint { get; set; } = "Password.\nAccepted characters: Any non-white space character.\nLength: between {0} and {1} characters.";
        /// <summary>
        /// Three placeholders. {0} and {1} bound the name length and {2} fills 'Required:'. (3, 20,
        /// 'Yes') ends with 'Required: Yes'. If a bool is passed instead, its default string form
        /// prints 'True' or 'False'.
        /// </summary>
        public override string NewAccountDialogRealNameHelpHint { get; set; } = "Real Name.\nAccepted characters: All.\nLength: between {0} and {1} characters.\nRequired: {2}";
        /// <summary>
        /// {0} fills the expected date format line and {1} the required flag. Passing a bool for
        /// {1} gives 'Required: True' or 'Required: False'.
        /// </summary>
        public override string NewAccountDialogBirthDateHelpHint { get; set; } = "Birth Date.\nFormat: {0}.\nRequired: {1}";
        /// <summary>
        /// Same three-line shape as the other e-mail help hints, with a different first line. {0}
        /// is again the maximum length.
        /// </summary>
        public override string NewAccountDialogReferralHelpHint { get; set; } = "E-Mail Address of the person who referred you.\nFormat: Example@Example.Com.\nMax Length: {0} characters.";

        /// <summary>
        /// These are the change-password labels. Both new-password fields read 'New Password:'.
        /// </summary>
        public override string ChangePasswordTitle { get; set; } = "Change Password";
        public override string ChangePasswordChangeButtonLabel { get; set; } = "Change";
        public override string ChangePasswordEMailLabel { get; set; } = "E-Mail:";
        public override string ChangePasswordCurrentPasswordLabel { get; set; } = "Current Password:";
        public override string ChangePasswordNewPassword1Label { get; set; } = "New Password:";
        public override string ChangePasswordNewPassword2Label { get; set; } = "New Password:";
        public override string ChangePasswordEMailHelpHint { get; set; } = "E-Mail Address.\nFormat: Example@Example.Com.\nMax Length: {0} characters.";
        /// <summary>
        /// Every password help hint in the change and reset dialogs has this three-line shape, with
        /// the same {0} and {1} length bounds.
        /// </summary>
        public override string ChangePasswordCurrentPasswordHelpHint { get; set; } = "Password.\nAccepted characters: Any non-white space character.\nLength: between {0} and {1} characters.";
        public override string ChangePasswordNewPassword1HelpHint { get; set; } = "Password.\nAccepted characters: Any non-white space character.\nLength: between {0} and {1} characters.";
        public override string ChangePasswordNewPassword2HelpHint { get; set; } = "Password.\nAccepted characters: Any non-white space character.\nLength: between {0} and {1} characters.";

        /// <summary>
        /// These are the request-reset dialog labels.
        /// </summary>
        public override string RequestResetPasswordTitle { get; set; } = "Request Password Reset";
        public override string RequestResetPasswordRequestButtonLabel { get; set; } = "Request";
        public override string RequestResetPasswordEMailLabel { get; set; } = "E-Mail:";
        public override string RequestResetPasswordEMailHelpHint { get; set; } = "E-Mail Address.\nFormat: Example@Example.Com.\nMax Length: {0} characters.";
        public override string RequestResetPasswordHaveKeyLabel { get; set; } = "Have Reset Key?";

        /// <summary>
        /// These are the reset dialog labels.
        /// </summary>
        public override string ResetPasswordTitle { get; set; } = "Reset Password";
        public override string ResetPasswordResetButtonLabel { get; set; } = "Reset";
        public override string ResetPasswordResetKeyLabel { get; set; } = "Reset Key:";
        public override string ResetPasswordNewPassword1Label { get; set; } = "New Password:";
        public override string ResetPasswordNewPassword2Label { get; set; } = "New Password:";
        /// <summary>
        /// Three \n-separated lines with no placeholder. ActivationActivationKeyHelpHint has the
        /// same shape.
        /// </summary>
        public override string ResetPasswordResetKeyHelpHint { get; set; } = "Reset Key.\nRandom series of numbers and letters found in the password reset E-Mail.\nCase Sensetive.";
        public override string ResetPasswordNewPassword1HelpHint { get; set; } = "Password.\nAccepted characters: Any non-white space character.\nLength: between {0} and {1} characters.";
        public override string ResetPasswordNewPassword2HelpHint { get; set; } = "Password.\nAccepted characters: Any non-white space character.\nLength: between {0} and {1} characters.";

        /// <summary>
        /// These are the activation dialog labels.
        /// </summary>
        public override string ActivationTitle { get; set; } = "Account Activation";
        public override string ActivationActivateButtonLabel { get; set; } = "Activate";
        public override string ActivationActivationKeyLabel { get; set; } = "Activation Key:";
        public override string ActivationActivationKeyHelpHint { get; set; } = "Activation Key.\nRandom series of numbers and letters found in the activation E-Mail.\nCase Sensetive.";
        public override string ActivationResendLabel { get; set; } = "Not received E-Mail?";

        public override string RequestActivationKeyTitle { get; set; } = "Request Activation Key";
        public override string RequestActivationKeyRequestButtonLabel { get; set; } = "Request";
        public override string RequestActivationKeyEMailLabel { get; set; } = "E-Mail:";
        public override string RequestActivationKeyEMailHelpHint { get; set; } = "E-Mail Address.\nFormat: Example@Example.Com.\nMax Length: {0} characters.";

        /// <summary>
        /// These are the character select captions.
        /// </summary>
        public override string SelectTitle { get; set; } = "Select Character";
        public override string SelectStartButtonLabel { get; set; } = "Start Game";
        public override string SelectCreateButtonLabel { get; set; } = "Create";
        public override string SelectDeleteButtonLabel { get; set; } = "Delete";
        public override string NewCharacterTitle { get; set; } = "Create Character";
        public override string NewCharacterCreateButtonLabel { get; set; } = "Create";
        public override string NewCharacterSelectClassLabel { get; set; } = "Select Class";
        /// <summary>
        /// Starts as 'Warrior', the same word as CommonClassWarrior. Likewise
        /// NewCharacterSelectedGenderLabel starts as 'Male', like CommonGenderMale. Each is an
        /// independent property.
        /// </summary>
        public override string NewCharacterSelectedClassLabel { get; set; } = "Warrior";
        public override string NewCharacterSelectGenderLabel { get; set; } = "Select Gender";
        public override string NewCharacterSelectedGenderLabel { get; set; } = "Male";
        public override string NewCharacterCustomizationLabel { get; set; } = "Customization";
        public override string NewCharacterHairTypeLabel { get; set; } = "Hair Type:";
        public override string NewCharacterHairColorLabel { get; set; } = "Hair Colour:";
        public override string NewCharacterArmourColorLabel { get; set; } = "Armour Colour:";
        public override string NewCharacterPreviewLabel { get; set; } = "Preview";

        public override string NewCharacterCharacterNameLabel { get; set; } = "Name:";
        /// <summary>
        /// A four-line hint. {0} and {1} bound the name length, following the pattern of the first
        /// three lines of CaptionDialogHelpHint.
        /// </summary>
        public override string NewCharacterCharacterNameHelpHint { get; set; } = "Character Name.\nAccepted characters: a-z A-Z 0-9.\nLength: between {0} and {1} characters.\nCan use previous names on same account.";

        public override string EditCharacterTitle { get; set; } = "Change";

        /// <summary>
        /// These are the column headings for the character list.
        /// </summary>
        public override string SelectNameLabel { get; set; } = "Name";
        public override string SelectClassLabel { get; set; } = "Class";
        public override string SelectLevelLabel { get; set; } = "Level";
        public override string SelectLocationLabel { get; set; } = "Location";
    
        /// <summary>
        /// These are the auto-potion and character window tab labels.
        /// </summary>
        public override string AutoPotionTitle { get; set; } = "Auto Potion";
        public override string AutoPotionEnabledLabel { get; set; } = "Enabled";
        public override string CharacterCharacterTabLabel { get; set; } = "Character";
        public override string CharacterHermitTabLabel { get; set; } = "Hermit";
        public override string CharacterDisciplineTabLabel { get; set; } = "Discipline";
        /// <summary>
        /// These are short stat-tab labels. Each has a matching Hint entry below with the word
        /// spelled out, so 'Att' pairs with 'Attack'.
        /// </summary>
        public override string CharacterCharacterTabStatsAttackTabLabel { get; set; } = "Att";
        public override string CharacterCharacterTabStatsDefenseTabLabel { get; set; } = "Def";
        public override string CharacterCharacterTabStatsWeightTabLabel { get; set; } = "Wt";
        public override string CharacterCharacterTabStatsOtherTabLabel { get; set; } = "Oth";
        public override string CharacterCharacterTabStatsElementAttackTabLabel { get; set; } = "E.Att";
        public override string CharacterCharacterTabStatsElementAdvantageTabLabel { get; set; } = "E.Adv";
        public override string CharacterCharacterTabStatsElementDisadvantageTabLabel { get; set; } = "E.Dis";
        public override string CharacterCharacterTabStatsAttackTabHint { get; set; } = "Attack";
        public override string CharacterCharacterTabStatsDefenseTabHint { get; set; } = "Defence";
        public override string CharacterCharacterTabStatsWeightTabHint { get; set; } = "Weight";
        public override string CharacterCharacterTabStatsOtherTabHint { get; set; } = "Other";
        public override string CharacterCharacterTabStatsElementAttackTabHint { get; set; } = "Element Attack";
        public override string CharacterCharacterTabStatsElementAdvantageTabHint { get; set; } = "Element Advantage";
        public override string CharacterCharacterTabStatsElementDisadvantageTabHint { get; set; } = "Element Disadvantage";
        /// <summary>
        /// The stat row labels each end with a colon.
        /// </summary>
        public override string CharacterCharacterTabStatsAttackTabMCLabel { get; set; } = "MC:";
        public override string CharacterCharacterTabStatsAttackTabSCLabel { get; set; } = "SC:";
        public override string CharacterCharacterTabStatsAttackTabCritDamageLabel { get; set; } = "Crit. Damage:";
        public override string CharacterCharacterTabStatsAttackTabAccuracyLabel { get; set; } = "Accuracy:";
        public override string CharacterCharacterTabStatsAttackTabASpeedLabel { get; set; } = "A. Speed:";
        public override string CharacterCharacterTabStatsAttackTabMSpeedLabel { get; set; } = "M. Speed:";
        public override string CharacterCharacterTabStatsAttackTabLuckLabel { get; set; } = "Luck:";
        public override string CharacterCharacterTabStatsAttackTabCritChanceLabel { get; set; } = "Crit. Chance:";
        public override string CharacterCharacterTabStatsDefenseTabAgilityLabel { get; set; } = "Agility:";
        public override string CharacterCharacterTabStatsDefenseTabLifeStealLabel { get; set; } = "Life Steal:";
        public override string CharacterCharacterTabStatsWeightTabBodyWLabel { get; set; } = "Body W:";
        public override string CharacterCharacterTabStatsWeightTabHandWLabel { get; set; } = "Hand W:";
        /// <summary>
        /// The AdditionalTab keys cover comfort, pickup radius and the rate labels. The three
        /// percent labels that follow carry the % sign as plain text.
        /// </summary>
        public override string CharacterCharacterTabStatsAdditionalTabComfortLabel { get; set; } = "Comfort:";
        public override string CharacterCharacterTabStatsAdditionalTabPickupRadiusLabel { get; set; } = "Pickup Radius:";
        public override string CharacterCharacterTabStatsAdditionalTabGoldRateLabel { get; set; } = "Gold Rate:";
        public override string CharacterCharacterTabStatsAdditionalTabDropRateLabel { get; set; } = "Drop Rate:";
        public override string CharacterCharacterTabStatsAdditionalTabExpRateLabel { get; set; } = "Exp. Rate:";
        public override string CharacterCharacterTabStatsAdditionalSCPercentLabel { get; set; } = "SC%:";
        public override string CharacterCharacterTabStatsAdditionalMCPercentLabel { get; set; } = "MC%:";
        public override string CharacterCharacterTabStatsAdditionalDCPercentLabel { get; set; } = "DC%:";
        /// <summary>
        /// The generic CharacterHermitTabButtonsConfirmationMessage takes {0}. The MC, SC and
        /// Element variants spell out their stat with no placeholder.
        /// </summary>
        public override string CharacterHermitTabShowConfirmationLabel { get; set; } = "Show Confirmation";
        public override string CharacterHermitTabUnspentPointsLabel { get; set; } = "Unspent Points:";
        public override string CharacterHermitTabButtonsConfirmationCaption { get; set; } = "Hermit Confirmation";
        /// <summary>
        /// {0} receives the stat name, so 'MC' gives 'Are you sure you want to increase your MC?'.
        /// That is the same sentence CharacterHermitTabButtonsConfirmationMCMessage holds whole.
        /// </summary>
        public override string CharacterHermitTabButtonsConfirmationMessage { get; set; } = "Are you sure you want to increase your {0}?";
        public override string CharacterHermitTabButtonsMCLabel { get; set; } = "MC";
        public override string CharacterHermitTabButtonsConfirmationMCMessage { get; set; } = "Are you sure you want to increase your MC?";
        public override string CharacterHermitTabButtonsSCLabel { get; set; } = "SC";
        public override string CharacterHermitTabButtonsConfirmationSCMessage { get; set; } = "Are you sure you want to increase your SC?";
        public override string CharacterHermitTabButtonsElementLabel { get; set; } = "Element";
        public override string CharacterHermitTabButtonsConfirmationElementMessage { get; set; } = "Are you sure you want to increase your Element Attack?";
        /// <summary>
        /// These are the Discipline tab labels and confirmation prompt.
        /// </summary>
        public override string CharacterDisciplineTabLvLabel { get; set; } = "Discipline Lv:";
        public override string CharacterDisciplineTabUnusedLabel { get; set; } = "Label Unused";
        public override string CharacterDisciplineTabExpLabel { get; set; } = "Next threshold:";
        public override string CharacterDisciplineTabButtonGainLabel { get; set; } = "Unlock Discipline";
        public override string CharacterDisciplineTabConfirmationMessage { get; set; } = "Unlock the next Discipline milestone?";
        public override string CharacterDisciplineTabConfirmationCaption { get; set; } = "Discipline";
        public override string CharacterDisciplineTabMasteryMilestones { get; set; } = "SKILL MASTERY";
        /// <summary>
        /// Three lines and five placeholders: {0} after D, {1} after Lv, {2} after R, {3} after
        /// level, and {4} a status word such as one of the three entries below. (2, 3, 1, 60,
        /// 'Locked') gives 'D2 • Mastery Lv3', 'Requires: R1, level 60' and 'Status: Locked'.
        /// </summary>
        public override string CharacterDisciplineTabMasterySlotHintFormat { get; set; } = "D{0} • Mastery Lv{1}\nRequires: R{2}, level {3}\nStatus: {4}";
        public override string CharacterDisciplineTabMasteryUnlocked { get; set; } = "Unlocked";
        public override string CharacterDisciplineTabMasteryAvailable { get; set; } = "Ready to unlock";
        public override string CharacterDisciplineTabMasteryLocked { get; set; } = "Locked";

        /// <summary>
        /// In the chat options dialog, the reset and reload prompts each have a message and a
        /// caption.
        /// </summary>
        public override string ChatOptionsDialogTitle { get; set; } = "Chat Options";
        public override string ChatOptionsDialogButtonAdd { get; set; } = "Add";
        public override string ChatOptionsDialogButtonResetAll { get; set; } = "Reset All";
        public override string ChatOptionsDialogResetAllMessage { get; set; } = "Are you sure you want to reset ALL chat windows";
        public override string ChatOptionsDialogResetAllCaption { get; set; } = "Chat Reset";
        public override string ChatOptionsDialogButtonSaveAll { get; set; } = "Save All";
        public override string ChatOptionsDialogButtonReloadAll { get; set; } = "Reload All";
        public override string ChatOptionsDialogReloadAllMessage { get; set; } = "Are you sure you want to reload ALL chat windows";
        public override string ChatOptionsDialogReloadAllCaption { get; set; } = "Chat reload";
        /// <summary>
        /// The per-window chat option labels all end with a colon except Remove.
        /// </summary>
        public override string ChatOptionsPanelChatNameLabel { get; set; } = "Chat Name:";
        public override string ChatOptionsPanelTransparentLabel { get; set; } = "Transparent:";
        public override string ChatOptionsPanelShowAlertLabel { get; set; } = "Show Alert:";
        public override string ChatOptionsPanelHideTabLabel { get; set; } = "Hide Tab:";
        public override string ChatOptionsPanelReverseLabel { get; set; } = "Reverse List:";
        public override string ChatOptionsPanelCleanUpLabel { get; set; } = "Remove Old:";
        public override string ChatOptionsPanelFadeOutLabel { get; set; } = "Fade Out:";
        public override string ChatOptionsPanelLocalChatLabel { get; set; } = "Local Chat:";
        public override string ChatOptionsPanelWhisperChatLabel { get; set; } = "Whisper Chat:";
        public override string ChatOptionsPanelGroupChatLabel { get; set; } = "Group Chat:";
        public override string ChatOptionsPanelGuildChatLabel { get; set; } = "Guild Chat:";
        public override string ChatOptionsPanelShoutChatLabel { get; set; } = "Shout Chat:";
        public override string ChatOptionsPanelGlobalChatLabel { get; set; } = "Global Chat:";
        public override string ChatOptionsPanelObserverChatLabel { get; set; } = "Observer Chat:";
        public override string ChatOptionsPanelHintTextLabel { get; set; } = "Hint Text:";
        public override string ChatOptionsPanelSystemTextLabel { get; set; } = "System Text:";
        public override string ChatOptionsPanelGainsTextLabel { get; set; } = "Gains Text:";
        public override string ChatOptionsPanelRemoveLabel { get; set; } = "Remove";

        public override string ChatTextBoxOptionsButtonLabel { get; set; } = "Options";

        /// <summary>
        /// {0} is the window or chat number, so 2 gives 'Window 2' or 'Chat 2'. The System name is
        /// fixed.
        /// </summary>
        public override string ChatOptionsDialogDefaultWindowFormat { get; set; } = "Window {0}";
        public override string ChatOptionsDialogDefaultChatFormat { get; set; } = "Chat {0}";
        public override string ChatOptionsDialogDefaultSystem { get; set; } = "System";

        /// <summary>
        /// A chat-line text with no placeholder.
        /// </summary>
        public override string ChatTabReviveInTownMessage { get; set; } = "You have died, Click here to revive in town.";

        /// <summary>
        /// These are the chat mode names, one per channel.
        /// </summary>
        public override string ChatModeLocal { get; set; } = "Local";
        public override string ChatModeWhisper { get; set; } = "Whisper";
        public override string ChatModeGroup { get; set; } = "Group";
        public override string ChatModeGuild { get; set; } = "Guild";
        public override string ChatModeShout { get; set; } = "Shout";
        public override string ChatModeGlobal { get; set; } = "Global";
        public override string ChatModeObserver { get; set; } = "Observer";

        /// <summary>
        /// The Communication dialog texts: tab labels first, then per-tab labels and confirmation
        /// prompts.
        /// </summary>
        public override string CommunicationDialogTitle { get; set; } = "Communication";
        public override string CommunicationDialogFriendTabLabel { get; set; } = "Friends";
        public override string CommunicationDialogReceivedTabLabel { get; set; } = "Received Mail";
        public override string CommunicationDialogSendTabLabel { get; set; } = "Send Mail";
        public override string CommunicationDialogBlockedTabLabel { get; set; } = "Blocked";
        public override string CommunicationDialogFriendTabStatusLabel { get; set; } = "Status:";
        public override string CommunicationDialogFriendTabViewStatusLabel { get; set; } = "View Status:";
        public override string CommunicationDialogFriendTabFriendAddButtonLabel { get; set; } = "Add Friend";
        public override string CommunicationDialogFriendTabFriendAddButtonConfirmMessage { get; set; } = "Please enter the name of the person you wish to Friend.";
        public override string CommunicationDialogFriendTabFriendAddButtonConfirmCaption { get; set; } = "Friend Player";
        public override string CommunicationDialogFriendTabFriendRemoveButtonLabel { get; set; } = "Remove Friend";
        /// <summary>
        /// {0} is the player name inside the question.
        /// </summary>
        public override string CommunicationDialogFriendTabFriendRemoveButtonConfirmMessage { get; set; } = "Are you sure you want to Un-Friend {0}?";
        public override string CommunicationDialogFriendTabFriendRemoveButtonConfirmCaption { get; set; } = "Un-Friend Player";
        public override string CommunicationDialogReceivedTabCategoryLabel { get; set; } = "Category";
        public override string CommunicationDialogReceivedTabTitleLabel { get; set; } = "Title";
        public override string CommunicationDialogReceivedTabDateLabel { get; set; } = "Date Sent";
        public override string CommunicationDialogReceivedTabCollectAllButtonLabel { get; set; } = "Collect All";
        public override string CommunicationDialogReceivedTabDeleteAllButtonLabel { get; set; } = "Delete All";
        public override string CommunicationDialogReceivedTabNewButtonLabel { get; set; } = "New Mail";
        public override string CommunicationDialogSendTabRecipientLabel { get; set; } = "Recipient:";
        public override string CommunicationDialogSendTabSubjectLabel { get; set; } = "Subject:";
        public override string CommunicationDialogSendTabItemsLabel { get; set; } = "Items:";
        public override string CommunicationDialogSendTabGoldLabel { get; set; } = "Gold:";
        public override string CommunicationDialogSendTabSendButtonLabel { get; set; } = "Send";
        public override string CommunicationDialogBlockedTabAddButtonLabel { get; set; } = "Add Block";
        public override string CommunicationDialogBlockedTabAddButtonConfirmMessage { get; set; } = "Please enter the name of the person you wish to Block.";
        public override string CommunicationDialogBlockedTabAddButtonConfirmCaption { get; set; } = "Block Player";
        public override string CommunicationDialogBlockedTabRemoveButtonLabel { get; set; } = "Remove Block";
        /// <summary>
        /// The block removal prompt mirrors the un-friend prompt, with the player name in {0}.
        /// </summary>
        public override string CommunicationDialogBlockedTabRemoveButtonConfirmMessage { get; set; } = "Are you sure you want to Un-Block {0}?";
        public override string CommunicationDialogBlockedTabRemoveButtonConfirmCaption { get; set; } = "Un-Block Player";
        public override string CommunicationDialogReadTabSenderLabel { get; set; } = "Sender:";
        public override string CommunicationDialogReadTabSubjectLabel { get; set; } = "Subject:";
        public override string CommunicationDialogReadTabDateSentLabel { get; set; } = "Date Sent:";
        public override string CommunicationDialogReadTabItemsLabel { get; set; } = "Items:";
        public override string CommunicationDialogReadTabReplyLabel { get; set; } = "Reply Mail";
        public override string CommunicationDialogReadTabDeleteButtonLabel { get; set; } = "Delete Mail";
        public override string CommunicationDialogAll { get; set; } = "All";
        /// <summary>
        /// These are the online-state words.
        /// </summary>
        public override string CommunicationDialogOnlineStateOnline { get; set; } = "Online";
        public override string CommunicationDialogOnlineStateBusy { get; set; } = "Busy";
        public override string CommunicationDialogOnlineStateAway { get; set; } = "Away";
        public override string CommunicationDialogOnlineStateOffline { get; set; } = "Offline";
        /// <summary>
        /// 'RE: ' ends with a space, so prefixing a subject gives 'RE: Hello' with no further
        /// joining needed.
        /// </summary>
        public override string CommunicationDialogReplySubjectPrefix { get; set; } = "RE: ";

        /// <summary>
        /// These are the companion dialog labels. The Format entries below take placeholders.
        /// </summary>
        public override string CompanionDialogTitle { get; set; } = "Companion";
        public override string CompanionDialogCompanionTabLabel { get; set; } = "Pet";
        public override string CompanionDialogCompanionTabBonusButtonLabel { get; set; } = "Bonus";
        public override string CompanionDialogCompanionTabFilterButtonLabel { get; set; } = "Filter";
        public override string CompanionDialogCompanionTabBagButtonLabel { get; set; } = "Bag";
        public override string CompanionDialogCompanionTabNameLabel { get; set; } = "Name";
        public override string CompanionDialogCompanionTabLevelLabel { get; set; } = "Level";
        public override string CompanionDialogCompanionTabExpLabel { get; set; } = "Exp";
        public override string CompanionDialogCompanionTabHungerLabel { get; set; } = "Hunger";
        public override string CompanionDialogFilterClass { get; set; } = "Class";
        public override string CompanionDialogFilterRarityType { get; set; } = "Rarity Type";
        public override string CompanionDialogFilterItemType { get; set; } = "Item Type";
        public override string CompanionDialogSaveSettings { get; set; } = "Save settings";
        /// <summary>
        /// {0} is a level, so 5 gives 'Lv. 5 Bonus'.
        /// </summary>
        public override string CompanionDialogLevelBonusFormat { get; set; } = "Lv. {0} Bonus";
        public override string CompanionDialogNotGained { get; set; } = "Not Gained";
        public override string CompanionDialogLevelFormat { get; set; } = "Lv. {0}";
        /// <summary>
        /// {0} and {1} are the current and maximum values, so (30, 100) gives '30 of 100'.
        /// NPCDialogCompanionHungerFormat and NPCDialogCompanionIndexFormat hold the same text as
        /// separate entries.
        /// </summary>
        public override string CompanionDialogHungerFormat { get; set; } = "{0} of {1}";
        /// <summary>
        /// {0} is a count, so 3 gives 'Pick 3 items'.
        /// </summary>
        public override string CompanionDialogFilterPickItemsHintFormat { get; set; } = "Pick {0} items";
        /// <summary>
        /// The same 'Lv.' prefix as CompanionDialogLevelFormat, with 'Skill' appended.
        /// </summary>
        public override string CompanionDialogLevelSkillFormat { get; set; } = "Lv. {0} Skill";

        public override string CurrencyDialogTitle { get; set; } = "Currencies";

        /// <summary>
        /// The exit dialog title and its exit button both read 'Exit Game'.
        /// </summary>
        public override string ExitDialogTitle { get; set; } = "Exit Game";
        public override string ExitDialogToSelectButtonLabel { get; set; } = "Character Select";
        public override string ExitDialogExitButtonLabel { get; set; } = "Exit Game";

        public override string FilterDialogTitle { get; set; } = "Filter Drop";
        /// <summary>
        /// {0} follows a literal #, so 1 gives 'Item #1'.
        /// </summary>
        public override string FilterDialogFilterLabel { get; set; } = "Item #{0}";
        public override string FilterDialogSaveButtonLabel { get; set; } = "Save settings";
        public override string FishingCatchDialogAutoCast { get; set; } = "Auto Cast:";

        /// <summary>
        /// These are the Fortune checker search and row labels.
        /// </summary>
        public override string FortuneCheckerDialogTitle { get; set; } = "Fortune Checker";
        public override string FortuneCheckerDialogNameLabel { get; set; } = "Name:";
        public override string FortuneCheckerDialogItemLabel { get; set; } = "Item:";
        public override string FortuneCheckerDialogSearchButtonLabel { get; set; } = "Search";
        public override string FortuneCheckerDialogAllItemType { get; set; } = "All";

        public override string FortuneCheckerRowCountLabel { get; set; } = "Drop Count:";
        public override string FortuneCheckerRowProgressLabel { get; set; } = "Fortune Drop in:";
        public override string FortuneCheckerRowDateLabel { get; set; } = "Last Check:";
        public override string FortuneCheckerRowCheckButtonLabel { get; set; } = "Check";
        public override string FortuneCheckerRowCheckButtonConfirmMessage { get; set; } = "Are you sure you want to check your fortune progress?";
        public override string FortuneCheckerRowCheckButtonConfirmCaption { get; set; } = "Fortune Check";
        public override string FortuneCheckerRowNotChecked { get; set; } = "Not Checked";

        /// <summary>
        /// The leading space lets this follow a quest name directly, as in 'Hunt (Complete)'.
        /// </summary>
        public override string QuestTrackerCompleteSuffix { get; set; } = " (Complete)";
        /// <summary>
        /// {0} is the target and {1} the place, so ('Merchant', 'Town') gives 'Goto Merchant in
        /// Town'.
        /// </summary>
        public override string QuestTrackerGotoFormat { get; set; } = "Goto {0} in {1}";

        public override string HelpDialogTitle { get; set; } = "Help";

        /// <summary>
        /// The show and hide toggles both name ALT as fixed text.
        /// </summary>
        public override string ItemLabelShowSetDetails { get; set; } = "Show set details (ALT)";
        public override string ItemLabelHideSetDetails { get; set; } = "Hide set details (ALT)";

        /// <summary>
        /// In the Group dialog, the allow-group button has a separate hint for each state.
        /// </summary>
        public override string GroupDialogTitle { get; set; } = "Group";
        public override string GroupDialogAllowGroupButtonAllowingHint { get; set; } = "Group Status: Allowing";
        public override string GroupDialogAllowGroupButtonNotAllowingHint { get; set; } = "Group Status: Not Allowing";
        public override string GroupDialogMemberTabLabel { get; set; } = "Members";
        public override string GroupDialogAddButtonConfirmMessage { get; set; } = "Please enter the name of the person you wish to group.";
        public override string GroupDialogAddButtonConfirmCaption { get; set; } = "Invite Group Member";
        public override string GroupDialogAddButtonHint { get; set; } = "Add Member";
        public override string GroupDialogRemoveButtonHint { get; set; } = "Remove Member";

        /// <summary>
        /// These are the group loot labels. Each of the four mode names is a separate entry.
        /// </summary>
        public override string GroupLootTitle { get; set; } = "Group Loot";
        public override string GroupLootSettingsTitle { get; set; } = "Group Loot Settings";
        public override string GroupLootSettingsHint { get; set; } = "Group Loot Settings";
        public override string GroupLootMode { get; set; } = "Loot Mode";
        public override string GroupLootModeFreeForAll { get; set; } = "Free For All";
        public override string GroupLootModeRandom { get; set; } = "Random";
        public override string GroupLootModeNeedGreed { get; set; } = "Need / Greed";
        public override string GroupLootModeRoundRobin { get; set; } = "Round Robin";
        public override string GroupLootBagEnabled { get; set; } = "Enable Shared Bag";
        public override string GroupLootFilters { get; set; } = "Loot Filters";
        public override string GroupLootItemTypes { get; set; } = "Item Types";
        public override string GroupLootRarities { get; set; } = "Rarities";
        public override string GroupLootNeedRestrictions { get; set; } = "Need only on items you can equip";
        public override string GroupLootAllowManualTaking { get; set; } = "Allow Manual Taking";
        public override string GroupLootShare { get; set; } = "Distribute";
        public override string GroupLootNeed { get; set; } = "Need";
        public override string GroupLootGreed { get; set; } = "Greed";
        public override string GroupLootPass { get; set; } = "Pass";
        public override string GroupLootVoteTitle { get; set; } = "Group Loot";
        /// <summary>
        /// {0} is the item and {1} is followed by a literal s, so ('Sword', 15) gives 'Choose for
        /// Sword (15s)'.
        /// </summary>
        public override string GroupLootVoteTime { get; set; } = "Choose for {0} ({1}s)";
        /// <summary>
        /// {0} is the receiver and {1} the item. GroupLootNoWinner takes only the item, in {0}.
        /// </summary>
        public override string GroupLootWon { get; set; } = "{0} received: {1}.";
        public override string GroupLootNoWinner { get; set; } = "No one received: {0}.";

        /// <summary>
        /// These are the Guild dialog texts. The creation tab has four numbered steps.
        /// </summary>
        public override string GuildDialogTitle { get; set; } = "Guild";
        public override string GuildDialogCreateTabLabel { get; set; } = "Create";
        public override string GuildDialogCreateTabStep1Label { get; set; } = "Step 1 - Identity";
        public override string GuildDialogCreateTabStep1GuildNameLabel { get; set; } = "Guild Name:";
        public override string GuildDialogCreateTabStep2Label { get; set; } = "Step 2 - Payment";
        /// <summary>
        /// {0:#,##0} groups thousands with no decimals, so 1000000 gives '1,000,000 Gold'. Any
        /// fraction is rounded away.
        /// </summary>
        public override string GuildDialogCreateTabStep2GoldCheckBoxLabel { get; set; } = "{0:#,##0} Gold";
        public override string GuildDialogCreateTabStep2HornCheckBoxLabel { get; set; } = "Uma King's Horn";
        public override string GuildDialogCreateTabStep3Label { get; set; } = "Step 3 - Options";
        public override string GuildDialogCreateTabStep3ExtraMembersLabel { get; set; } = "Extra Members:";
        /// <summary>
        /// The base limit of 10 is literal text. Only the per-slot cost arrives, as {0} with no
        /// specifier, so 50000 prints '50000' ungrouped.
        /// </summary>
        public override string GuildDialogCreateTabStep3ExtraMembersHint { get; set; } = "Base Limit: 10, Cost per Member Slot: {0}.";
        public override string GuildDialogCreateTabStep3ExtraStorageLabel { get; set; } = "Extra Storage:";
        /// <summary>
        /// Same shape as the extra-members hint: a literal base storage of 10 and an unformatted
        /// cost in {0}.
        /// </summary>
        public override string GuildDialogCreateTabStep3ExtraStorageHint { get; set; } = "Base Storage: 10, Cost per Storage Slot: {0}.";
        public override string GuildDialogCreateTabStep4Label { get; set; } = "Step 4 - Summary";
        public override string GuildDialogCreateTabStep4TotalCostLabel { get; set; } = "Gold Cost:";
        public override string GuildDialogCreateTabCreateButtonLabel { get; set; } = "Create Guild";
        public override string GuildDialogCreateTabStarterGuildButtonLabel { get; set; } = "Join Starter Guild";
        /// <summary>
        /// These are the Home tab notice and stats labels.
        /// </summary>
        public override string GuildDialogHomeTabLabel { get; set; } = "Home";
        public override string GuildDialogHomeTabNoticeLabel { get; set; } = "Notice";
        public override string GuildDialogHomeTabNoticeEditButtonLabel { get; set; } = "Edit";
        public override string GuildDialogHomeTabNoticeSaveButtonLabel { get; set; } = "Save";
        public override string GuildDialogHomeTabNoticeStatsLabel { get; set; } = "Stats";
        public override string GuildDialogHomeTabNoticeStatsMembersLabel { get; set; } = "Members:";
        public override string GuildDialogHomeTabNoticeStatsGuildFundsLabel { get; set; } = "Guild Funds:";
        public override string GuildDialogHomeTabNoticeStatsTodaysGrowthLabel { get; set; } = "Today's Growth:";
        public override string GuildDialogHomeTabNoticeStatsTotalContributionLabel { get; set; } = "Total Contribution:";
        public override string GuildDialogHomeTabNoticeStatsTodaysContributionLabel { get; set; } = "Today's Contribution:";
        public override string GuildDialogHomeTabNoticeStatsTaxLabel { get; set; } = "Guild Tax:";
        public override string GuildDialogMembersTabLabel { get; set; } = "Members";
        public override string GuildDialogStorageTabLabel { get; set; } = "Storage";
        public override string GuildDialogStorageTabNameLabel { get; set; } = "Name:";
        public override string GuildDialogStorageTabItemLabel { get; set; } = "Item:";
        public override string GuildDialogStorageTabClearButtonLabel { get; set; } = "Clear";
        public override string GuildDialogWarTabLabel { get; set; } = "War";
        public override string GuildDialogCastleTabLabel { get; set; } = "Castle";
        public override string GuildDialogManageTabMembershipLabel { get; set; } = "Membership";
        public override string GuildDialogManageTabMembershipMemberConfirmMessage { get; set; } = "Please enter the name of the person you wish to Invite.";
        /// <summary>
        /// {0:#,##0} formats the cost with grouping, so 25000 gives 'for 25,000?.' The question
        /// mark and the period both belong to the text.
        /// </summary>
        public override string GuildDialogManageTabMembershipIncreaseMemberConfirmMessage { get; set; } = "Would you like to increase member limit for {0:#,##0}?.";
        public override string GuildDialogManageTabMembershipAddButtonLabel { get; set; } = "Invite Member";
        public override string GuildDialogManageTabMembershipEditDefaultButtonLabel { get; set; } = "Default Rank";
        public override string GuildDialogManageTabTreasuryLabel { get; set; } = "Treasury";
        public override string GuildDialogManageTabTreasuryChangeButtonLabel { get; set; } = "Set Tax Amount";
        public override string GuildDialogManageTabTreasuryTaxConfirmMessage { get; set; } = "Please enter the amount you would like to set as tax.";
        public override string GuildDialogManageTabMembershipMembersIncreaseButtonLabel { get; set; } = "Increase Limit";
        public override string GuildDialogManageTabUpgradeStorageLabel { get; set; } = "Storage";
        public override string GuildDialogManageTabUpgradeStorageIncreaseButtonLabel { get; set; } = "Increase Limit";
        /// <summary>
        /// Uses the same cost format and ending as the member-limit prompt.
        /// </summary>
        public override string GuildDialogManageTabUpgradeStorageConfirmMessage { get; set; } = "Would you like to increase storage limit for {0:#,##0}?.";
        public override string GuildDialogWarTabGuildWarStartWarButtonLabel { get; set; } = "Start War";
        public override string GuildDialogWarTabGuildWarConfirmMessage { get; set; } = "Please enter the name of the guild you wish to war.";

        /// <summary>
        /// These are the member row columns and edit dialog labels. 'Con.' is an abbreviation
        /// within the text.
        /// </summary>
        public override string GuildMemberRowNameLabel { get; set; } = "Name";
        public override string GuildMemberRowRankLabel { get; set; } = "Rank";
        public override string GuildMemberRowTotalLabel { get; set; } = "Total Con.";
        public override string GuildMemberRowDailyLabel { get; set; } = "Daily Con.";
        public override string GuildMemberRowOnlineLabel { get; set; } = "Online";
        public override string GuildMemberDialogTitle { get; set; } = "Edit Member";
        public override string GuildMemberDialogMemberLabel { get; set; } = "Member:";
        public override string GuildMemberDialogRankLabel { get; set; } = "Rank:";
        public override string GuildMemberDialogLeaderLabel { get; set; } = "Is Leader:";
        public override string GuildMemberDialogEditNoticeLabel { get; set; } = "Edit Notice:";
        public override string GuildMemberDialogAddMemberLabel { get; set; } = "Add Member:";
        public override string GuildMemberDialogUseStorageLabel { get; set; } = "Use Storage:";
        public override string GuildMemberDialogStartWarLabel { get; set; } = "Start War:";
        public override string GuildMemberDialogRepairLabel { get; set; } = "Repair Fund:";
        public override string GuildMemberDialogMerchantLabel { get; set; } = "Merchant Fund:";
        public override string GuildMemberDialogMarketLabel { get; set; } = "Market Fund:";
        public override string GuildMemberDialogKickButtonLabel { get; set; } = "Kick";
        /// <summary>
        /// {0} is the member name inside the question.
        /// </summary>
        public override string GuildMemberDialogKickButtonConfirmMsg { get; set; } = "Are you sure you want to remove {0} from the guild?";
        public override string GuildMemberDialogKickButtonConfirmCaption { get; set; } = "Kick Member";
        /// <summary>
        /// These are the castle panel labels. 'None' and 'In Progress' are fixed status words.
        /// </summary>
        public override string GuildCastlePanelOwnerLabel { get; set; } = "Current Owner:";
        public override string GuildCastlePanelScheduleLabel { get; set; } = "Schedule:";
        public override string GuildCastlePanelRequestButtonLabel { get; set; } = "Submit";
        public override string GuildCastlePanelCostLabel { get; set; } = "Cost:";
        public override string GuildCastlePanelNoneText { get; set; } = "None";
        public override string GuildCastlePanelInProgressText { get; set; } = "In Progress";
        /// <summary>
        /// {0:#,##0} shows the estimated cost with thousands grouping, so 12345 gives 'Estimated
        /// cost to repair gates will be 12,345. Are you sure?'. The guards prompt uses the same
        /// format.
        /// </summary>
        public override string GuildRepairGatesConfirmMsg { get; set; } = "Estimated cost to repair gates will be {0:#,##0}. Are you sure?";
        public override string GuildRepairGatesConfirmCaption { get; set; } = "Repair Gates";
        public override string GuildRepairGuardsConfirmMsg { get; set; } = "Estimated cost to repair guards will be {0:#,##0}. Are you sure?";
        public override string GuildRepairGuardsConfirmCaption { get; set; } = "Repair Guards";
        public override string GuildDialogShopTabLabel { get; set; } = "Shop";
        public override string GuildDialogShopHeaderLabel { get; set; } = "Guild Shop - uses Guild Funds";

        /// <summary>
        /// The member limit of 10 is stated as fixed text.
        /// </summary>
        public override string GuildDialogCreateTabFixedMemberLimitHint { get; set; } = "Guild member limit is fixed at 10.";
        public override string GuildDialogHomeTabStatsGuildLevelLabel { get; set; } = "Guild Level:";
        public override string GuildDialogHomeTabStatsGuildExpLabel { get; set; } = "Guild EXP:";
        public override string GuildDialogHomeTabStatsGuildExpNeededLabel { get; set; } = "Next Level In:";
        public override string GuildDialogMaxText { get; set; } = "MAX";
        public override string GuildDialogMemberDefaultName { get; set; } = "Default Member";
        public override string GuildDialogMemberOpenGuildShopButtonLabel { get; set; } = "Guild Shop";
        public override string GuildDialogRulesButtonLabel { get; set; } = "Rules";
        public override string GuildDialogRulesTitle { get; set; } = "Guild Levels and Bonuses";
        /// <summary>
        /// A verbatim string: the line breaks written in the source become part of the value, so
        /// the text's lines end with whatever line endings the source file is saved with. The rules
        /// it states are self-consistent. The level bonus is 2% per level, so L5 gives 10% and L10
        /// gives 20%, and two World Boss credits of 15 reach the stated daily member limit of 30.
        /// This class never reads these figures back.
        /// </summary>
        public override string GuildDialogRulesText { get; set; } =
        @"LEVELS AND CONTRIBUTION
Guild level is permanent and grows from Total Contribution.
SubBoss +2 | Boss +4 | World Boss +15
Castle capture +30 | Castle defence +10
Daily limits: each member 30 | whole guild 300
Daily counters reset every day; Total Contribution does not.
Thresholds: L2 100 | L3 200 | L4 500 | L5 1,000
L6 2,000 | L7 4,000 | L8 6,000 | L9 8,000 | L10 10,000

WHAT CONTRIBUTION DOES
Total Contribution determines the guild level.
Personal Contribution is also used as a requirement for Shop items and guild boosts.
Contribution and Guild Funds are separate: spending Guild Funds never lowers the guild level.

LEVEL BONUS
Each normal guild level gives +2% EXP/Drop/Gold: L1 +2%, L5 +10%, L10 +20%.
The level bonus is always active for all members of a normal guild.

GUILD FUNDS AND BOOSTS
The Shop and guild boosts are paid from the shared Guild Funds balance.
Buying a boost upgrades that buff for the whole guild, not only the buyer.
The buyer must meet the required guild level and personal Contribution.
Current boost level, cost, requirement and effect are shown directly in the Shop.

GUILD SHOP
Shop items also consume Guild Funds. Rewards are bound and have no resale value.

STARTER GUILD
Starter Guild gives +50% EXP/Drop/Gold only below level 50.
It has no Shop and gains no Contribution; it is only a catch-up guild for new characters.
At level 50 the starter bonus ends, so move to a normal guild to progress the guild system.";

        /// <summary>
        /// These are the storage filter and Style tab labels.
        /// </summary>
        public override string GuildDialogStorageAllItemTypesLabel { get; set; } = "All";
        public override string GuildDialogStyleTabLabel { get; set; } = "Style";
        public override string GuildDialogStyleColourLabel { get; set; } = "Colour";
        public override string GuildDialogStyleSaveButtonLabel { get; set; } = "Save";
        public override string GuildDialogStyleFlagLabel { get; set; } = "Flag";
        public override string GuildDialogStylePreviousButtonLabel { get; set; } = "Previous";
        public override string GuildDialogStyleNextButtonLabel { get; set; } = "Next";
        /// <summary>
        /// These are the castle management buttons. The repair confirmation prompts appear earlier
        /// with their cost formats.
        /// </summary>
        public override string GuildDialogCastleToggleGatesButtonLabel { get; set; } = "Open/Close Gates";
        public override string GuildDialogCastleRepairGatesButtonLabel { get; set; } = "Repair Gates";
        public override string GuildDialogCastleRepairGuardsButtonLabel { get; set; } = "Repair Guards";

        public override string GuildShopRowBuyButtonLabel { get; set; } = "Buy";
        public override string GuildShopRowConfirmMessage { get; set; } = "Buy this guild shop item?";
        public override string GuildShopRowConfirmCaption { get; set; } = "Guild Shop";
        /// <summary>
        /// {0} is the name, {1} the current level and {2} the maximum, so ('Exp Boost', 2, 5) gives
        /// 'Exp Boost Lv 2/5'.
        /// </summary>
        public override string GuildShopRowLevelFormat { get; set; } = "{0} Lv {1}/{2}";
        /// <summary>
        /// The cost is grouped, so 15000 gives 'Cost: 15,000 funds'.
        /// </summary>
        public override string GuildShopRowCostFormat { get; set; } = "Cost: {0:#,##0} funds";
        /// <summary>
        /// {0} is a leading label, {1} the required guild level and {2:#,##0} the required
        /// contribution, so ('Boost', 3, 1500) gives 'Boost | Req Lv 3 / Contrib 1,500'.
        /// </summary>
        public override string GuildShopRowBoostRequirementFormat { get; set; } = "{0} | Req Lv {1} / Contrib {2:#,##0}";
        public override string GuildShopRowMaxButtonLabel { get; set; } = "Max";
        public override string GuildShopRowUpgradeButtonLabel { get; set; } = "Upgrade";
        public override string GuildShopRowUnknownItem { get; set; } = "Unknown Item";
        /// <summary>
        /// The same requirement as the boost format, without the leading label: the level in {0}
        /// and the contribution in {1:#,##0}.
        /// </summary>
        public override string GuildShopRowItemRequirementFormat { get; set; } = "Lv {0} / Contrib {1:#,##0}";

        /// <summary>
        /// These are the Inventory dialog labels and button hints.
        /// </summary>
        public override string InventoryDialogTitle { get; set; } = "Inventory";
        public override string InventoryDialogPrimaryCurrencyTitle { get; set; } = "Gold";
        public override string InventoryDialogSecondaryCurrencyTitle { get; set; } = "GG";
        public override string InventoryDialogSortButtonHint { get; set; } = "Sort";
        public override string InventoryDialogTrashButtonHint { get; set; } = "Trash";
        /// <summary>
        /// The brackets are literal and {0} fills them.
        /// </summary>
        public override string InventoryDialogWalletLabelHint { get; set; } = "Wallet [{0}]";
        public override string InventoryDialogSelectItemToSellHint { get; set; } = "Select item to sell";
        public override string InventoryDialogFragmentButtonHint { get; set; } = "Fragment";
        public override string InventoryDialogHadesAtlasButtonHint { get; set; } = "Hades Atlas";
        public override string InventoryDialogSellButtonHint { get; set; } = "Sell";
        public override string InventoryDialogSellAllSelectedButtonHint { get; set; } = "Sell All Selected";
        public override string InventoryDialogTotalTitle { get; set; } = "Total";
        /// <summary>
        /// {0} is followed by ' [Sell]', so 'Inventory' gives 'Inventory [Sell]'.
        /// </summary>
        public override string InventoryDialogSellModeTitle { get; set; } = "{0} [Sell]";

        public override string MagicDialogTitle { get; set; } = "Magic";

        /// <summary>
        /// These are the menu button labels. The hints below add a bracketed {0}.
        /// </summary>
        public override string MenuDialogTitle { get; set; } = "Menu";
        public override string MenuDialogSettingsButtonLabel { get; set; } = "Settings";
        public override string MenuDialogHelpButtonLabel { get; set; } = "Help";
        public override string MenuDialogGuildButtonLabel { get; set; } = "Guild";
        public override string MenuDialogStorageButtonLabel { get; set; } = "Storage";
        public override string MenuDialogRankingButtonLabel { get; set; } = "Ranking";
        public override string MenuDialogCompanionButtonLabel { get; set; } = "Companion";
        public override string MenuDialogPvpEventButtonLabel { get; set; } = "PvP Event";
        public override string MenuDialogCodexButtonLabel { get; set; } = "Codex";
        public override string MenuDialogActivityButtonLabel { get; set; } = "Activities";
        public override string MenuDialogLeaveButtonLabel { get; set; } = "Exit Game";

        /// <summary>
        /// Each hint puts {0} inside literal brackets after the label, so passing F1 gives
        /// 'Settings [F1]'. Seven buttons have hints here. The PvP Event, Codex and Activities
        /// buttons have labels only.
        /// </summary>
        public override string MenuDialogSettingsButtonHint { get; set; } = "Settings [{0}]";
        public override string MenuDialogHelpButtonHint { get; set; } = "Help [{0}]";
        public override string MenuDialogGuildButtonHint { get; set; } = "Guild [{0}]";
        public override string MenuDialogStorageButtonHint { get; set; } = "Storage [{0}]";
        public override string MenuDialogRankingButtonHint { get; set; } = "Ranking [{0}]";
        public override string MenuDialogCompanionButtonHint { get; set; } = "Companion [{0}]";
        public override string MenuDialogLeaveButtonHint { get; set; } = "Exit Game [{0}]";

        /// <summary>
        /// The main panel button hints use the same bracketed {0} pattern.
        /// </summary>
        public override string MainPanelCharacterButtonHint { get; set; } = "Character [{0}]";
        public override string MainPanelInventoryButtonHint { get; set; } = "Inventory [{0}]";
        public override string MainPanelCompanionButtonHint { get; set; } = "Companion [{0}]";
        public override string MainPanelSpellButtonHint { get; set; } = "Spells [{0}]";
        public override string MainPanelQuestButtonHint { get; set; } = "Quests [{0}]";
        public override string MainPanelMailButtonHint { get; set; } = "Communication [{0}]";
        public override string MainPanelBeltButtonHint { get; set; } = "Belt [{0}]";
        public override string MainPanelGroupButtonHint { get; set; } = "Group [{0}]";
        public override string MainPanelMenuButtonHint { get; set; } = "Menu [{0}]";
        public override string MainPanelCashShopButtonHint { get; set; } = "Cash Shop [{0}]";
        /// <summary>
        /// Short labels with separate hints, such as 'Cl' with 'Class' and 'Acc' with 'Accuracy'.
        /// AC through SC have labels only.
        /// </summary>
        public override string MainPanelClassLabel { get; set; } = "Cl";
        public override string MainPanelClassHint { get; set; } = "Class";
        public override string MainPanelLevelLabel { get; set; } = "Lv";
        public override string MainPanelLevelHint { get; set; } = "Level";
        public override string MainPanelACLabel { get; set; } = "AC";
        public override string MainPanelMRLabel { get; set; } = "MR";
        public override string MainPanelDCLabel { get; set; } = "DC";
        public override string MainPanelMCLabel { get; set; } = "MC";
        public override string MainPanelSCLabel { get; set; } = "SC";
        public override string MainPanelAccuracyLabel { get; set; } = "Acc";
        public override string MainPanelAccuracyHint { get; set; } = "Accuracy";
        public override string MainPanelAgilityLabel { get; set; } = "Agl";
        public override string MainPanelAgilityHint { get; set; } = "Agility";

        /// <summary>
        /// These are the cash shop texts. The wardrobe button has a label, a hint and an
        /// empty-state text.
        /// </summary>
        public override string GameStoreDialogAppearanceButtonLabel { get; set; } = "Wardrobe";
        public override string GameStoreDialogAppearanceButtonHint { get; set; } = "Open Premium Wardrobe: rent weapon and armour appearances for Game Gold.";
        public override string GameStoreDialogAppearanceUnavailable { get; set; } = "Premium Wardrobe currently has no offers.";
        public override string GameStoreDialogTitle { get; set; } = "Cash Shop";
        public override string GameStoreDialogOtherStoresButtonLabel { get; set; } = "Other Shops";
        public override string GameStoreDialogOtherStoresButtonHint { get; set; } = "Open the marketplace, Season Shop and Tower Shop.";
        public override string GameStoreDialogSearchButtonLabel { get; set; } = "Search";
        public override string GameStoreDialogHuntGoldLabel { get; set; } = "Hunt Gold";
        public override string GameStoreDialogGameGoldLabel { get; set; } = "Game Gold";
        public override string GameStoreDialogRechargeButtonLabel { get; set; } = "Buy Game Gold";
        /// <summary>
        /// Two lines split by \n. MarketPlaceDialogGameStoreTabGameGoldRechargeButtonConfirmMessage
        /// holds the same text, and each copy stands alone.
        /// </summary>
        public override string GameStoreDialogRechargeConfirmMessage { get; set; } = "You're about to navigate to a page that could minimize your game,\nDo you want to continue?";
        public override string GameStoreDialogRechargeConfirmCaption { get; set; } = "Buy Game Gold";
        public override string GameStoreDialogSortByLabel { get; set; } = "Sort By";
        public override string GameStoreDialogSortNameLabel { get; set; } = "Name";
        public override string GameStoreDialogSortHighestPriceLabel { get; set; } = "Highest Price";
        public override string GameStoreDialogSortLowestPriceLabel { get; set; } = "Lowest Price";
        public override string GameStoreDialogSortFavouritesLabel { get; set; } = "Favourites";
        public override string GameStoreDialogCurrencyLabel { get; set; } = "Currency";
        /// <summary>
        /// The ranking place labels are whole ordinal words rather than a {0} pattern, so each
        /// place is translated separately.
        /// </summary>
        public override string GameStoreDialogTopFiveLabel { get; set; } = "Top 5";
        public override string GameStoreDialogFirstPlaceLabel { get; set; } = "1st Place";
        public override string GameStoreDialogSecondPlaceLabel { get; set; } = "2nd Place";
        public override string GameStoreDialogThirdPlaceLabel { get; set; } = "3rd Place";
        public override string GameStoreDialogFourthPlaceLabel { get; set; } = "4th Place";
        public override string GameStoreDialogFifthPlaceLabel { get; set; } = "5th Place";
        public override string GameStoreDialogUseGameGoldLabel { get; set; } = "Use Game Gold";
        public override string GameStoreDialogUseHuntGoldLabel { get; set; } = "Use Hunt Gold";
        public override string GameStoreDialogFavouritesLabel { get; set; } = "Favourites";
        public override string GameStoreDialogCategoriesLabel { get; set; } = "Categories";
        public override string GameStoreDialogNewItemsLabel { get; set; } = "New Items";
        public override string GameStoreDialogAllItemsLabel { get; set; } = "All Items";
        public override string GameStoreDialogEquipmentLabel { get; set; } = "Equipment";
        public override string GameStoreDialogConsumablesLabel { get; set; } = "Consumables";
        public override string GameStoreDialogCosmeticsLabel { get; set; } = "Cosmetics";
        public override string GameStoreDialogOtherLabel { get; set; } = "Other";
        /// <summary>
        /// These are the item action hints. The general favourite hint sits alongside separate add
        /// and remove hints.
        /// </summary>
        public override string GameStoreDialogPurchaseHint { get; set; } = "Purchase";
        public override string GameStoreDialogGiftHint { get; set; } = "Gift to Player";
        public override string GameStoreDialogFavouriteHint { get; set; } = "Add/Remove Favourite";
        public override string GameStoreDialogAddFavouriteHint { get; set; } = "Add to Favourites";
        public override string GameStoreDialogRemoveFavouriteHint { get; set; } = "Remove from Favourites";
        public override string GameStoreDialogUnavailableLabel { get; set; } = "N/A";
        /// <summary>
        /// Five arguments over three lines, with {3} used twice: {0} item, {1:#,##0} quantity,
        /// {2:#,##0} unit price, {3} currency, {4:#,##0} total. ('Potion', 3, 1500, 'Game Gold',
        /// 4500) gives 'Item: Potion x3', then a blank line, then 'Price: 1,500 Game Gold each' and
        /// 'Total Cost: 4,500 Game Gold'. The total is not computed here; it shows whatever is
        /// passed as {4}.
        /// </summary>
        public override string GameStoreDialogPurchaseConfirmMessage { get; set; } = "Item: {0} x{1:#,##0}\n\nPrice: {2:#,##0} {3} each\nTotal Cost: {4:#,##0} {3}";
        public override string GameStoreDialogPurchaseConfirmCaption { get; set; } = "Buy Confirmation";
        /// <summary>
        /// These are the gift prompt and its caption.
        /// </summary>
        public override string GameStoreDialogGiftPrompt { get; set; } = "Enter the character name to receive this gift.";
        public override string GameStoreDialogGiftCaption { get; set; } = "Gift Cash Shop Item";
        /// <summary>
        /// There is one fixed text per gift outcome, none with arguments.
        /// </summary>
        public override string GameStoreGiftSuccess { get; set; } = "Cash Shop gift sent successfully.";
        public override string GameStoreGiftNotAvailable { get; set; } = "That Cash Shop item is not available.";
        public override string GameStoreGiftInvalidRecipient { get; set; } = "The gift recipient could not be found.";
        public override string GameStoreGiftCannotGiftSelf { get; set; } = "You cannot send a Cash Shop gift to yourself.";
        public override string GameStoreGiftMailboxFull { get; set; } = "The recipient's mailbox is full.";
        public override string GameStoreGiftInsufficientFunds { get; set; } = "You do not have enough currency for this gift.";
        public override string GameStoreGiftFailed { get; set; } = "The Cash Shop gift could not be sent.";

        /// <summary>
        /// These are the consignment dialog labels.
        /// </summary>
        public override string ConsignmentDialogSortByLabel { get; set; } = "Sort By";
        public override string ConsignmentDialogTitle { get; set; } = "Consignment";
        public override string ConsignmentDialogItemTypesLabel { get; set; } = "Item Types";
        public override string ConsignmentDialogNameLabel { get; set; } = "Name";
        public override string ConsignmentDialogLevelLabel { get; set; } = "Level";
        public override string ConsignmentDialogPriceLabel { get; set; } = "Price";
        public override string ConsignmentDialogSellerLabel { get; set; } = "Seller";
        public override string ConsignmentDialogConsignDateLabel { get; set; } = "Consign Date";
        public override string ConsignmentDialogAllLabel { get; set; } = "All";
        /// <summary>
        /// Two grouped counts separated by a slash, so (25, 1200) gives '25 / 1,200'.
        /// </summary>
        public override string ConsignmentDialogResultCount { get; set; } = "{0:#,##0} / {1:#,##0}";
        public override string ConsignmentDialogBuyItemCaption { get; set; } = "Buy Item";
        /// <summary>
        /// Like the cash-shop confirmation but without a currency: {0} item, {1:#,##0} quantity,
        /// {2:#,##0} unit price, {3:#,##0} total. ('Ore', 10, 500, 5000) gives 'Item: Ore x10',
        /// then a blank line, then 'Price: 500 each' and 'Total Cost: 5,000'.
        /// </summary>
        public override string ConsignmentDialogBuyConfirmMessage { get; set; } = "Item: {0} x{1:#,##0}\n\nPrice: {2:#,##0} each\nTotal Cost: {3:#,##0}";
        public override string ConsignmentDialogBuyConfirmCaption { get; set; } = "Buy Confirmation";
        public override string ConsignmentDialogPricePrompt { get; set; } = "Enter the price for this item.";
        /// <summary>
        /// {2:#,##0} is the asking price and {3:#,##0} the listing fee, so ('Ore', 10, 5000, 250)
        /// ends with 'Price: 5,000' and 'Listing Fee: 250' on separate lines.
        /// </summary>
        public override string ConsignmentDialogConsignConfirmMessage { get; set; } = "Item: {0} x{1:#,##0}\n\nPrice: {2:#,##0}\nListing Fee: {3:#,##0}";
        public override string ConsignmentDialogConsignConfirmCaption { get; set; } = "Consign Confirmation";
        public override string ConsignmentDialogLoadingLabel { get; set; } = "Loading...";
        public override string ConsignmentDialogItemSoldLabel { get; set; } = "Item has been sold.";
        /// <summary>
        /// The leading space lets this follow another text directly.
        /// </summary>
        public override string ConsignmentDialogUsingGuildFunds { get; set; } = " (Using Guild Funds)";

        public override string ConsignmentDialogSearchTabLabel { get; set; } = "Search";
        public override string ConsignmentDialogConsignTabLabel { get; set; } = "Consign";
        public override string ConsignmentDialogSearchButtonLabel { get; set; } = "Search";
        public override string ConsignmentDialogBuyButtonLabel { get; set; } = "Buy";
        public override string ConsignmentDialogBuyGuildFundsLabel { get; set; } = "Use Guild Funds:";
        public override string ConsignmentDialogConsignButtonLabel { get; set; } = "Consign";
        public override string ConsignmentDialogConsignItemTitle { get; set; } = "Consign Item";
        public override string ConsignmentDialogConsignGuildFundsLabel { get; set; } = "Use Guild Funds:";
        public override string ConsignmentDialogCancelListingCaption { get; set; } = "Cancel Listing";
        public override string ConsignmentDialogRemoveListingButtonLabel { get; set; } = "Remove Listing";
        public override string ConsignmentDialogShowSalesButtonLabel { get; set; } = "Show Sales";
        public override string ConsignmentDialogSalesTitle { get; set; } = "Sales History";
        public override string ConsignmentDialogSalesLoadingLabel { get; set; } = "Loading sales...";
        /// <summary>
        /// The sales figures use #,##0, so 1234.6 shows as '1,235'.
        /// </summary>
        public override string ConsignmentDialogSalesCountLabel { get; set; } = "Items sold: {0:#,##0}";
        public override string ConsignmentDialogSalesLastPriceLabel { get; set; } = "Last sale price: {0:#,##0}";
        public override string ConsignmentDialogSalesAveragePriceLabel { get; set; } = "Average sale price: {0:#,##0}";

        /// <summary>
        /// These are the general market place labels.
        /// </summary>
        public override string MarketPlaceDialogAllLabel { get; set; } = "All";
        public override string MarketPlaceDialogCurrencyLabel { get; set; } = "Currency:";
        public override string MarketPlaceDialogUnknownItemLabel { get; set; } = "Unknown Item";
        public override string MarketPlaceDialogLoadingLabel { get; set; } = "Loading...";
        public override string MarketPlaceDialogItemSoldLabel { get; set; } = "Item has been Sold.";
        public override string MarketPlaceDialogNotAvailableLabel { get; set; } = "(Not Available)";
        public override string MarketPlaceDialogSellerLabel { get; set; } = "Seller:";
        public override string MarketPlaceDialogBuyerLabel { get; set; } = "Buyer:";
        /// <summary>
        /// The leading space is there for appending after a price. MarketPlaceDialogEachWord holds
        /// the bare word.
        /// </summary>
        public override string MarketPlaceDialogEachSuffix { get; set; } = " (Each)";
        public override string MarketPlaceDialogEachWord { get; set; } = "each";
        public override string MarketPlaceDialogUsingGuildFundsSuffix { get; set; } = " (Using Guild Funds)";
        /// <summary>
        /// {0} has no specifier, so it prints as passed. The currency variant below adds the
        /// currency name as {1}.
        /// </summary>
        public override string MarketPlaceDialogTotalCostFormat { get; set; } = "Total Cost: {0}";
        public override string MarketPlaceDialogTotalCostCurrencyFormat { get; set; } = "Total Cost: {0} {1}";
        public override string MarketPlaceDialogBuyConfirmationCaption { get; set; } = "Buy Confirmation";
        public override string MarketPlaceDialogConsignConfirmationCaption { get; set; } = "Consign Confirmation";

        public override string MarketPlaceDialogGameStoreTabBuyingGameGoldPriceLabel { get; set; } = "G. Gold:";
        public override string MarketPlaceDialogGameStoreTabBuyingHuntGoldPriceLabel { get; set; } = "H. Gold:";

        public override string MarketPlaceDialogGameGoldShortLabel { get; set; } = "Game Gold";
        public override string MarketPlaceDialogHuntGoldShortLabel { get; set; } = "Hunt Gold";
        /// <summary>
        /// Holds the same text as DungeonFinderFavouriteHint.
        /// </summary>
        public override string MarketPlaceDialogFavouriteDisabledHint { get; set; } = "Favourite (NOT YET ENABLED)";

        public override string MarketPlaceDialogTowerStoreTabLabel { get; set; } = "Tower Shop";
        public override string MarketPlaceDialogTowerCoinLabel { get; set; } = "Tower Coin";
        public override string MarketPlaceDialogTowerPriceLabel { get; set; } = "Tower:";
        public override string MarketPlaceDialogTowerCurrencyFallbackLabel { get; set; } = "Tower";

        /// <summary>
        /// These are the buy-order tab texts.
        /// </summary>
        public override string MarketPlaceDialogBuyOrderTabLabel { get; set; } = "Buy Orders";
        public override string MarketPlaceDialogBuyOrderDealPanelLabel { get; set; } = "Deal";
        public override string MarketPlaceDialogBuyOrderCreatePanelLabel { get; set; } = "Create Buy Order";
        public override string MarketPlaceDialogBuyOrderCancelButtonLabel { get; set; } = "Cancel";
        public override string MarketPlaceDialogBuyOrderDealButtonLabel { get; set; } = "Deal";
        public override string MarketPlaceDialogBuyOrderCreateButtonLabel { get; set; } = "Create";
        /// <summary>
        /// {0} is the item, {1:#,##0} the price and {2} the currency, so ('Ore', 2500, 'Gold')
        /// gives 'Ore | 2,500 Gold each'.
        /// </summary>
        public override string MarketPlaceDialogBuyOrderSelectedFormat { get; set; } = "{0} | {1:#,##0} {2} each";
        public override string MarketPlaceDialogBuyOrderWantedFormat { get; set; } = "Wanted: {0}";
        public override string MarketPlaceDialogBuyOrderWantedItemLabel { get; set; } = "Wanted item";
        public override string MarketPlaceDialogBuyOrderWrongFormat { get; set; } = "Wrong: {0}";
        public override string MarketPlaceDialogBuyOrderReadyFormat { get; set; } = "Ready: {0}";
        public override string MarketPlaceDialogBuyOrderItemNotFound { get; set; } = "Item not found.";
        public override string MarketPlaceDialogBuyOrderInvalidCount { get; set; } = "Invalid count.";
        public override string MarketPlaceDialogBuyOrderInvalidPrice { get; set; } = "Invalid price.";
        /// <summary>
        /// {0} and {1} have no specifiers, so the deposit prints as passed. RefundFormat below
        /// groups its amount instead.
        /// </summary>
        public override string MarketPlaceDialogBuyOrderDepositFormat { get; set; } = "Deposit: {0} {1}";
        public override string MarketPlaceDialogBuyOrderCancelForFormat { get; set; } = "Cancel buy order for: {0}";
        /// <summary>
        /// The refund is grouped, so (12000, 'Gold') gives 'Refund: 12,000 Gold'.
        /// </summary>
        public override string MarketPlaceDialogBuyOrderRefundFormat { get; set; } = "Refund: {0:#,##0} {1}";
        public override string MarketPlaceDialogBuyOrderCancelCaption { get; set; } = "Cancel Buy Order";
        public override string MarketPlaceDialogBuyOrderPlaceItemInDealSlot { get; set; } = "Place item in Deal slot.";
        public override string MarketPlaceDialogBuyOrderItemDoesNotMatch { get; set; } = "This item does not match the buy order.";
        public override string MarketPlaceDialogBuyOrderTooManyItems { get; set; } = "Too many items.";
        public override string MarketPlaceDialogBuyOrderNotEnoughLinkedCount { get; set; } = "Not enough linked item count.";
        /// <summary>
        /// {0} is the order item. YouWillReceiveFormat below takes an amount in {0} and a currency
        /// in {1}, both unformatted.
        /// </summary>
        public override string MarketPlaceDialogBuyOrderSellToOrderFormat { get; set; } = "Sell item to buy order: {0}";
        public override string MarketPlaceDialogBuyOrderYouWillReceiveFormat { get; set; } = "You will receive: {0} {1}";
        public override string MarketPlaceDialogBuyOrderDealConfirmationCaption { get; set; } = "Deal Confirmation";

        /// <summary>
        /// The monster icon hints are fixed words, followed by speed scales from Non through Very
        /// Fast for attacking and for moving. Each step is its own entry.
        /// </summary>
        public override string MonsterDialogUndeadIconHint { get; set; } = "Undead";
        public override string MonsterDialogMortalIconHint { get; set; } = "Mortal";
        public override string MonsterDialogTamableIconHint { get; set; } = "Tamable";
        public override string MonsterDialogUntamableIconHint { get; set; } = "Untamable";
        public override string MonsterDialogAttackingIconDefaultHint { get; set; } = "Attack Speed";
        public override string MonsterDialogMovingIconDefaultHint { get; set; } = "Movement Speed";
        public override string MonsterDialogGrowthIconDefaultHint { get; set; } = "Growth";
        /// <summary>
        /// 2 gives 'Growth Lv. 2'.
        /// </summary>
        public override string MonsterDialogGrowthIconHint { get; set; } = "Growth Lv. {0}";
        public override string MonsterDialogAttackSpeedIconAttackingNonHint { get; set; } = "Non Attacking";
        public override string MonsterDialogAttackSpeedIconAttackingVerySlowHint { get; set; } = "Attacking: Very Slow";
        public override string MonsterDialogAttackSpeedIconAttackingSlowHint { get; set; } = "Attacking: Slow";
        public override string MonsterDialogAttackSpeedIconAttackingSomewhatSlowHint { get; set; } = "Attacking: Somewhat Slow";
        public override string MonsterDialogAttackSpeedIconAttackingModerateHint { get; set; } = "Attacking: Moderate";
        public override string MonsterDialogAttackSpeedIconAttackingSomewhatFastHint { get; set; } = "Attacking: Somewhat Fast";
        public override string MonsterDialogAttackSpeedIconAttackingFastHint { get; set; } = "Attacking: Fast";
        public override string MonsterDialogAttackSpeedIconAttackingVeryFastHint { get; set; } = "Attacking: Very Fast";
        public override string MonsterDialogMovementSpeedIconMovingNonHint { get; set; } = "Non Moving";
        public override string MonsterDialogMovementSpeedIconMovingVerySlowHint { get; set; } = "Moving: Very Slow";
        public override string MonsterDialogMovementSpeedIconMovingSlowHint { get; set; } = "Moving: Slow";
        public override string MonsterDialogMovementSpeedIconMovingSomewhatSlowHint { get; set; } = "Moving: Somewhat Slow";
        public override string MonsterDialogMovementSpeedIconMovingModerateHint { get; set; } = "Moving: Moderate";
        public override string MonsterDialogMovementSpeedIconMovingSomewhatFastHint { get; set; } = "Moving: Somewhat Fast";
        public override string MonsterDialogMovementSpeedIconMovingFastHint { get; set; } = "Moving: Fast";
        public override string MonsterDialogMovementSpeedIconMovingVeryFastHint { get; set; } = "Moving: Very Fast";

        /// <summary>
        /// These are the quest log tabs and milestone controls.
        /// </summary>
        public override string QuestDialogTitle { get; set; } = "Quest Log";
        public override string QuestDialogCurrentTab { get; set; } = "Current";
        public override string QuestDialogAvailableTab { get; set; } = "Available";
        public override string QuestDialogCompletedTab { get; set; } = "Completed";
        public override string QuestDialogMilestonesTab { get; set; } = "Milestones";
        public override string QuestDialogMissionsTab { get; set; } = "Missions";
        public override string QuestDialogMilestonesHideCompleteLabel { get; set; } = "Hide Complete";
        public override string QuestDialogMilestonesResetTitleButtonLabel { get; set; } = "Reset Title";
        public override string QuestDialogMilestonesAllCategory { get; set; } = "All Milestones";
        public override string QuestDialogMilestonesTitleAchievedLabel { get; set; } = "Title Achieved";
        public override string QuestTabDetailsLabel { get; set; } = "Details";
        public override string QuestTabShowQuestTrackerLabel { get; set; } = "Show Quest Tracker";
        public override string QuestTabTasksLabel { get; set; } = "Tasks";
        public override string QuestTabRewardsLabel { get; set; } = "Rewards";
        public override string QuestTabChoiceLabel { get; set; } = "Choice";
        public override string QuestTabStartLabel { get; set; } = "Start:";
        public override string QuestTabEndLabel { get; set; } = "End:";
        public override string QuestAbandonButtonLabel { get; set; } = "Abandon";
        public override string QuestAbandonConfirmationCaption { get; set; } = "Abandon Quest";
        public override string QuestAbandonConfirmationMessage { get; set; } = "Are you sure you want to abandon this quest?";

        /// <summary>
        /// The Milestone entries from here repeat texts already held under the
        /// QuestDialogMilestones names: 'Milestones', 'Hide Complete', 'Reset Title' and 'All
        /// Milestones'. Each is independent.
        /// </summary>
        public override string QuestDialogMilestoneTab { get; set; } = "Milestones";
        public override string MilestoneHideComplete { get; set; } = "Hide Complete";
        public override string MilestoneResetTitle { get; set; } = "Reset Title";
        public override string MilestoneAll { get; set; } = "All Milestones";
        public override string MilestoneOther { get; set; } = "Other";
        /// <summary>
        /// {0} names the requirement, so 'Bosses' gives 'Bosses: Complete'.
        /// </summary>
        public override string MilestoneRequirementCompleteFormat { get; set; } = "{0}: Complete";
        public override string MilestoneRequirementComplete { get; set; } = "Complete";
        /// <summary>
        /// {0} is the requirement, {1} the progress and {2} the target, so ('Kills', 3, 10) gives
        /// 'Kills: 3/10'.
        /// </summary>
        public override string MilestoneRequirementProgressFormat { get; set; } = "{0}: {1}/{2}";
        /// <summary>
        /// (2, 5) gives 'Tasks: 2/5'.
        /// </summary>
        public override string MilestoneRequirementTasksFormat { get; set; } = "Tasks: {0}/{1}";
        public override string MilestoneStatusInProgress { get; set; } = "In Progress";
        public override string MilestoneStatusNotStarted { get; set; } = "Not Started";
        public override string MilestoneAchievedText { get; set; } = "Milestone achieved!";

        /// <summary>
        /// These are the ranking dialog labels.
        /// </summary>
        public override string RankingDialogTitle { get; set; } = "Ranking";
        public override string RankingDialogGlobalTabLabel { get; set; } = "Global";
        public override string RankingDialogSearchButtonLabel { get; set; } = "Search";
        public override string RankingDialogObserveButtonLabel { get; set; } = "Observe";
        public override string RankingDialogOnlineOnlyLabel { get; set; } = "Online Only";
        public override string RankingDialogObservableLabel { get; set; } = "Observable";
        public override string RankingDialogSoulHunterTabLabel { get; set; } = "Soul Hunter";

        /// <summary>
        /// These class filter words are separate from the CommonClass entries that hold the same
        /// text.
        /// </summary>
        public override string RankingDialogClassAll { get; set; } = "All";
        public override string RankingDialogClassWarrior { get; set; } = "Warrior";
        public override string RankingDialogClassWizard { get; set; } = "Wizard";
        public override string RankingDialogClassTaoist { get; set; } = "Taoist";
        public override string RankingDialogClassAssassin { get; set; } = "Assassin";

        /// <summary>
        /// (50, 'Warrior') gives 'Lv. 50 - Cl. Warrior'.
        /// </summary>
        public override string RankingDialogInspectInfoFormat { get; set; } = "Lv. {0} - Cl. {1}";
        /// <summary>
        /// {0} is days, then hours, minutes and seconds, each of the last three padded to two
        /// digits by 00. (3, 4, 5, 6) gives 'Season End: 3d 04:05:06'. 00 sets a minimum width, not
        /// a maximum, so 120 still prints '120'.
        /// </summary>
        public override string RankingDialogSoulSeasonEndFormat { get; set; } = "Season End: {0}d {1:00}:{2:00}:{3:00}";
        /// <summary>
        /// (2, 7) gives 'B:2 S:7'.
        /// </summary>
        public override string RankingDialogSoulBossSubFormat { get; set; } = "B:{0} S:{1}";
        public override string RankingDialogSoulTotalFormat { get; set; } = "Total Souls:{0}";
        /// <summary>
        /// The brackets are literal, so 3 gives '[RB:3]'.
        /// </summary>
        public override string RankingDialogRebirthFormat { get; set; } = "[RB:{0}]";
        /// <summary>
        /// The % inside {1:0.##%} multiplies the value by 100 before printing, so {1} is a
        /// fraction. (50, 0.4567) gives 'Lvl:50-45.67%', and 0.5 gives '50%' because # digits drop
        /// trailing zeros. In MonsterDropItemsYourDropRateFormat the % sits outside the braces, so
        /// no scaling happens there.
        /// </summary>
        public override string RankingDialogLevelPercentFormat { get; set; } = "Lvl:{0}-{1:0.##%}";
        public override string RankingDialogUpdating { get; set; } = "Updating...";

        /// <summary>
        /// These are the boss tracker labels. The legend names the colours as fixed text.
        /// </summary>
        public override string BossTrackerTitle { get; set; } = "Boss Tracker";
        public override string BossTrackerBossesTab { get; set; } = "Bosses";
        public override string BossTrackerSubBossesTab { get; set; } = "Sub Bosses";
        public override string BossTrackerWorldBossesTab { get; set; } = "World Bosses";
        public override string BossTrackerSpecialMobsTab { get; set; } = "Special Mobs";
        public override string BossTrackerLegend { get; set; } = "Green = alive | Red = dead";
        public override string BossTrackerRefreshButton { get; set; } = "Refresh";
        public override string BossTrackerNameColumn { get; set; } = "Name";
        public override string BossTrackerMapColumn { get; set; } = "Map";
        public override string BossTrackerStatusColumn { get; set; } = "Status";
        public override string BossTrackerAliveStatus { get; set; } = "ALIVE";
        public override string BossTrackerDeadStatus { get; set; } = "DEAD";

        /// <summary>
        /// These are the universal teleport texts.
        /// </summary>
        public override string UniversalTeleportTitle { get; set; } = "Universal Teleport";
        public override string UniversalTeleportInfo { get; set; } = "Single-use teleport to unlocked Hexa routes. Route Gold is waived; required passes/items still apply. The scroll is consumed only after a successful teleport.";
        public override string UniversalTeleportButton { get; set; } = "Teleport";
        public override string UniversalTeleportEmpty { get; set; } = "No routes are available for this character.";
        /// <summary>
        /// {0} follows 'Lv' and {1} follows 'R', so (40, 1) gives 'Required: Lv 40 / R1'. The
        /// recommended line uses the same order.
        /// </summary>
        public override string UniversalTeleportRequirementFormat { get; set; } = "Required: Lv {0} / R{1}";
        public override string UniversalTeleportRecommendedFormat { get; set; } = "Recommended: Lv {0} / R{1}";
        public override string UniversalTeleportOpenRoute { get; set; } = "open route";

        /// <summary>
        /// These are the storage dialog labels and the sort confirmation.
        /// </summary>
        public override string StorageDialogTitle { get; set; } = "Storage";
        public override string StorageDialogSortButtonLabel { get; set; } = "Sort";
        public override string StorageDialogFilterNameLabel { get; set; } = "Name:";
        public override string StorageDialogFilterItemLabel { get; set; } = "Item:";
        public override string StorageDialogFilterClearButtonLabel { get; set; } = "Clear";
        public override string StorageDialogStorageTab { get; set; } = "Storage";
        public override string StorageDialogPartsTab { get; set; } = "Parts";
        public override string StorageDialogFilterAllLabel { get; set; } = "All";
        public override string StorageDialogSortConfirmMessage { get; set; } = "Are you sure you want to sort your storage?";
        public override string StorageDialogSortConfirmCaption { get; set; } = "Confirm Sort";

        /// <summary>
        /// These are the trade window labels.
        /// </summary>
        public override string TradeDialogTitle { get; set; } = "Trade Window";
        public override string TradeDialogUserLabel { get; set; } = "User";
        public override string TradeDialogPlayerLabel { get; set; } = "Player";
        public override string TradeDialogGoldLabel { get; set; } = "Gold";
        public override string TradeDialogGoldWindowTitle { get; set; } = "Trade Gold";

        /// <summary>
        /// {0} is the cost and {1} the currency, both unformatted, so (100, 'Gold') gives
        /// 'Rerolling a lootbox will cost 100 Gold. Are you sure?'. The open texts and the reroll
        /// button below use the same {0} {1} pair.
        /// </summary>
        public override string LootBoxRerollMessage { get; set; } = "Rerolling a lootbox will cost {0} {1}. Are you sure?";
        public override string LootBoxRerollTitle { get; set; } = "Reroll Confirmation";
        public override string LootBoxItemChoiceMessage { get; set; } = "Are you sure you want to confirm your choice of items?";
        public override string LootBoxItemChoiceTitle { get; set; } = "Confirm Choice Confirmation";
        public override string LootBoxTakeItemsMessage { get; set; } = "Are you ready to take your items?";
        public override string LootBoxTakeItemsTitle { get; set; } = "Take Items Confirmation";
        /// <summary>
        /// Separated by \n\n and \n, with no placeholders.
        /// </summary>
        public override string LootBoxShuffleMessage { get; set; } = "Items displayed above will be shuffled.\n\nConfirm the selection of items or reroll\nfor a new selection.";
        /// <summary>
        /// Two lines, with the cost {0} and currency {1} on the second.
        /// </summary>
        public override string LootBoxOpenDescription { get; set; } = "Click a box to open it.\nNext opening cost is {0} {1}.";
        public override string LootBoxOpenMessage { get; set; } = "Opening this box will cost {0} {1}. Are you sure?";
        public override string LootBoxOpenTitle { get; set; } = "Open Confirmation";
        public override string LootBoxRerollCountLabel { get; set; } = "Remaining Rerolls: {0}";
        /// <summary>
        /// The cost and currency sit inside literal parentheses, so (100, 'Gold') gives 'Reroll
        /// (100 Gold)'.
        /// </summary>
        public override string LootBoxRerollButtonLabel { get; set; } = "Reroll ({0} {1})";
        public override string LootBoxConfirmChoiceButtonLabel { get; set; } = "Confirm Choice";
        public override string LootBoxTakeItemsButtonLabel { get; set; } = "Take Items";

        /// <summary>
        /// These are the bundle window labels.
        /// </summary>
        public override string BundleTitle { get; set; } = "Bundle";
        public override string BundleConfirmRandomButtonLabel { get; set; } = "Take Random";
        public override string BundleConfirmAllButtonLabel { get; set; } = "Take All";
        public override string BundleConfirmOneButtonLabel { get; set; } = "Take Item";

        /// <summary>
        /// These are the Rebirth tab labels. The values are the headings shown;
        /// CharacterRebirthBonusPveLabel holds 'NEXT', for example, and
        /// CharacterRebirthGoldRateLabel holds 'HP / MP'.
        /// </summary>
        public override string CharacterRebirthTabLabel { get; set; } = "Rebirth";
        public override string CharacterRebirthStatsTitle { get; set; } = "REBIRTH";
        public override string CharacterRebirthLevelLabel { get; set; } = "CURRENT";
        public override string CharacterRebirthBonusPveLabel { get; set; } = "NEXT";
        public override string CharacterRebirthBonusHpMpLabel { get; set; } = "LEVEL TO REBIRTH";
        public override string CharacterRebirthDropRateLabel { get; set; } = "RESET";
        public override string CharacterRebirthGoldRateLabel { get; set; } = "HP / MP";
        public override string CharacterRebirthExperienceBonusLabel { get; set; } = "REQUIRED EXP";
        public override string CharacterRebirthButtonLabel { get; set; } = "REBIRTH";
        /// <summary>
        /// These are the rebirth status texts. Only NeedLevel takes a number.
        /// </summary>
        public override string CharacterRebirthStatusLoading { get; set; } = "Open the tab to load current requirements.";
        public override string CharacterRebirthStatusReady { get; set; } = "Ready for Rebirth.";
        public override string CharacterRebirthStatusSafeZone { get; set; } = "Move to a Safe Zone to Rebirth.";
        public override string CharacterRebirthStatusMaximum { get; set; } = "Maximum Rebirth reached.";
        /// <summary>
        /// 5 gives '5 levels remaining.', and 1 still reads 'levels'.
        /// </summary>
        public override string CharacterRebirthStatusNeedLevel { get; set; } = "{0} levels remaining.";
        /// <summary>
        /// Six placeholders: {0} current and {1} next rebirth, {2} required level, {3} level after
        /// rebirth, and {4} and {5} values followed by a literal %, so they arrive as whole
        /// percentages. (1, 2, 100, 1, 120, 10) gives 'Rebirth R1 → R2', 'Required level: 100',
        /// 'Level after Rebirth: 1', 'Required EXP of the next stage: 120%' and 'HP/MP Rebirth
        /// bonus after reset: +10%'.
        /// </summary>
        public override string CharacterRebirthConfirmationMessage { get; set; } = "Rebirth R{0} → R{1}\n\nRequired level: {2}\nLevel after Rebirth: {3}\nRequired EXP of the next stage: {4}%\nHP/MP Rebirth bonus after reset: +{5}%\n\nRebirth resets current EXP and allocated Hermit points. Discipline, equipment, items and quest progress remain.\n\nContinue?";
        public override string CharacterRebirthConfirmationCaption { get; set; } = "Confirm Rebirth";

        /// <summary>
        /// The activity dialog and hunt analyzer labels are interleaved here.
        /// </summary>
        public override string ActivityDialogTitle { get; set; } = "Activities";
        public override string ActivityDialogHeader { get; set; } = "Daily / Weekly Activities";
        public override string ActivityDialogRefreshButton { get; set; } = "Refresh";
        public override string ActivityDialogClaimAllButton { get; set; } = "Claim All";
        public override string HuntAnalyzerButton { get; set; } = "Analyzer";
        public override string HuntAnalyzerTitle { get; set; } = "Hunt Analyzer";
        public override string HuntAnalyzerStatusRunning { get; set; } = "Running";
        public override string HuntAnalyzerStatusStopped { get; set; } = "Stopped";
        public override string HuntAnalyzerTime { get; set; } = "Time:";
        public override string HuntAnalyzerStartButton { get; set; } = "START";
        public override string HuntAnalyzerStopButton { get; set; } = "STOP";
        public override string HuntAnalyzerResetButton { get; set; } = "RESET";
        public override string HuntAnalyzerIntegral { get; set; } = "Integral:";
        public override string HuntAnalyzerKills { get; set; } = "Kills:";
        public override string HuntAnalyzerAverageTTK { get; set; } = "Avg TTK:";
        public override string ActivityDialogClaimButton { get; set; } = "Claim";
        public override string ActivityDialogTabDaily { get; set; } = "Daily";
        public override string ActivityDialogTabWeekly { get; set; } = "Weekly";
        public override string ActivityDialogTabOther { get; set; } = "Other";
        public override string ActivityDialogSeasonPassTab { get; set; } = "Season Pass";
        public override string ActivityDialogColumnActivity { get; set; } = "Activity";
        public override string ActivityDialogColumnProgress { get; set; } = "Progress";
        public override string ActivityDialogColumnReward { get; set; } = "Reward";
        public override string ActivityDialogColumnPoints { get; set; } = "Points";
        public override string ActivityDialogColumnPrize { get; set; } = "Prize";
        public override string ActivityDialogNoRewardsReady { get; set; } = "No activity rewards ready.";
        /// <summary>
        /// '(s)' covers both singular and plural, so 1 gives 'Claiming 1 reward(s)...'.
        /// </summary>
        public override string ActivityDialogClaimingRewards { get; set; } = "Claiming {0} reward(s)...";
        /// <summary>
        /// The points are grouped, so 12500 gives 'Season Points: 12,500'.
        /// </summary>
        public override string ActivityDialogSeasonPoints { get; set; } = "Season Points: {0:#,##0}";
        public override string ActivityDialogSeasonNone { get; set; } = "No season";
        public override string ActivityDialogSeasonInactive { get; set; } = "No active season";
        /// <summary>
        /// {0} is a time text placed after 'Ends in:'. The three SeasonTime formats below are
        /// duration shapes that can produce one.
        /// </summary>
        public override string ActivityDialogSeasonEndsIn { get; set; } = "Ends in: {0}";
        public override string ActivityDialogSeasonClaimEndsIn { get; set; } = "Rewards claimable for: {0}";
        public override string ActivityDialogSeasonStartsIn { get; set; } = "Starts in: {0}";
        public override string ActivityDialogSeasonNoTimeLimit { get; set; } = "No time limit";
        /// <summary>
        /// Days, hours and minutes, so (2, 5, 30) gives '2d 5h 30m'. There is no zero padding here,
        /// unlike the ranking season timer.
        /// </summary>
        public override string ActivityDialogSeasonTimeDays { get; set; } = "{0}d {1}h {2}m";
        /// <summary>
        /// (1, 2, 3) gives '1h 2m 3s'.
        /// </summary>
        public override string ActivityDialogSeasonTimeHours { get; set; } = "{0}h {1}m {2}s";
        /// <summary>
        /// (4, 9) gives '4m 9s'.
        /// </summary>
        public override string ActivityDialogSeasonTimeMinutes { get; set; } = "{0}m {1}s";
        /// <summary>
        /// The zone name, then three bonuses, each followed by a literal %, so the values are whole
        /// percentages. ('Forest', 10, 5, 20) gives 'Today Zone: Forest | EXP +10% | Drop +5% |
        /// Gold +20%'.
        /// </summary>
        public override string ActivityDialogTodayZone { get; set; } = "Today Zone: {0} | EXP +{1}% | Drop +{2}% | Gold +{3}%";
        public override string ActivityDialogRewardClaimedPrefix { get; set; } = "Reward claimed";
        public override string ActivityDialogRewardPreviewTitle { get; set; } = "Activity Reward";
        public override string ActivityDialogSeasonRewardPreviewTitle { get; set; } = "Season Pass Reward";
        public override string ActivityDialogTargetAny { get; set; } = "Any";
        public override string ActivityDialogPreviewActivity { get; set; } = "Activity: {0}";
        public override string ActivityDialogPreviewTarget { get; set; } = "Target: {0}";
        /// <summary>
        /// (1500, 3000) gives 'Progress: 1,500/3,000'.
        /// </summary>
        public override string ActivityDialogPreviewProgress { get; set; } = "Progress: {0:#,##0}/{1:#,##0}";
        /// <summary>
        /// The \n puts the reward list on the line after 'Reward:'.
        /// ActivityDialogPreviewSeasonReward keeps its {0} on the same line.
        /// </summary>
        public override string ActivityDialogPreviewReward { get; set; } = "Reward:\n{0}";
        public override string ActivityDialogPreviewSeasonReward { get; set; } = "Reward: {0}";
        public override string ActivityDialogRequiredPoints { get; set; } = "Required Points: {0:#,##0}";
        public override string ActivityDialogPreviewStatus { get; set; } = "Status: {0}";
        public override string ActivityDialogPreviewPrize { get; set; } = "Prize:\n{0}";
        /// <summary>
        /// 2500 gives '2,500 pts'.
        /// </summary>
        public override string ActivityDialogPointsSuffix { get; set; } = "{0:#,##0} pts";
        /// <summary>
        /// A fixed first line, a blank line, then {0}.
        /// </summary>
        public override string ActivityDialogClickPreviewReward { get; set; } = "Click to preview reward.\n\n{0}";
        public override string ActivityDialogStatusClaimed { get; set; } = "Claimed";
        public override string ActivityDialogStatusDone { get; set; } = "Done";
        public override string ActivityDialogStatusActive { get; set; } = "Active";
        public override string ActivityDialogStatusUnlocked { get; set; } = "Unlocked";
        public override string ActivityDialogStatusLocked { get; set; } = "Locked";
        public override string ActivityDialogColumnTrack { get; set; } = "Track";
        /// <summary>
        /// {0} and {1} are the level and its maximum, and {2} and {3} the grouped points, so (3,
        /// 10, 1500, 2000) gives 'Level 3/10 | 1,500/2,000'.
        /// </summary>
        public override string ActivityDialogSeasonLevel { get; set; } = "Level {0}/{1} | {2:#,##0}/{3:#,##0}";
        public override string ActivityDialogSeasonPremiumActive { get; set; } = "Premium: Active";
        public override string ActivityDialogSeasonPremiumInactive { get; set; } = "Premium: Inactive";
        public override string ActivityDialogSeasonFreeTrack { get; set; } = "Free";
        public override string ActivityDialogSeasonPremiumTrack { get; set; } = "Premium";
        public override string ActivityDialogSeasonCatchUpButton { get; set; } = "Catch up";
        /// <summary>
        /// 500 gives 'Catch up +500', and 1500 gives 'Catch up +1,500'.
        /// </summary>
        public override string ActivityDialogSeasonCatchUpAvailable { get; set; } = "Catch up +{0:#,##0}";
        public override string ActivityDialogStatusPremiumRequired { get; set; } = "Premium";
        public override string ActivityDialogPreviewTrack { get; set; } = "Track: {0}";

        /// <summary>
        /// These are the crafting window labels and status words.
        /// </summary>
        public override string NPCCraftingTitle { get; set; } = "Crafting";
        public override string NPCCraftingRecipeLabel { get; set; } = "Recipe";
        public override string NPCCraftingResultLabel { get; set; } = "Result";
        public override string NPCCraftingExtraLabel { get; set; } = "Extra";
        public override string NPCCraftingNone { get; set; } = "None";
        public override string NPCCraftingPutRecipeIntoSlot { get; set; } = "Put recipe into slot.";
        public override string NPCCraftingIngredientsHeader { get; set; } = "Ingredients";
        public override string NPCCraftingCostsHeader { get; set; } = "Costs";
        public override string NPCCraftingSelectRecipeViewRequirements { get; set; } = "Select recipe to view requirements.";
        public override string NPCCraftingCraftButton { get; set; } = "Craft";
        public override string NPCCraftingStatusObserver { get; set; } = "Observer";
        public override string NPCCraftingStatusSelectRecipe { get; set; } = "Select recipe";
        public override string NPCCraftingStatusMissingExtraItem { get; set; } = "Missing extra item";
        public override string NPCCraftingStatusWrongExtraItem { get; set; } = "Wrong extra item";
        public override string NPCCraftingStatusInvalidRecipe { get; set; } = "Invalid recipe";
        public override string NPCCraftingStatusMissingIngredients { get; set; } = "Missing ingredients";
        public override string NPCCraftingStatusNotEnoughCurrency { get; set; } = "Not enough currency";
        public override string NPCCraftingStatusReady { get; set; } = "Ready";
        public override string NPCCraftingUnknown { get; set; } = "Unknown";
        public override string NPCCraftingFallbackName { get; set; } = "Craft";

        /// <summary>
        /// These are the season upgrade and gem extraction labels.
        /// </summary>
        public override string NPCSeasonUpgradeTitle { get; set; } = "Season Upgrade";
        public override string NPCSeasonUpgradeBlueprintLabel { get; set; } = "Blueprint";
        public override string NPCSeasonUpgradeBaseItemLabel { get; set; } = "Base Item";
        public override string NPCSeasonUpgradeButton { get; set; } = "Upgrade";
        public override string NPCSeasonUpgradeStatusInactive { get; set; } = "The season or upgrade recipe is not active";
        public override string GemExtractTitle { get; set; } = "Gem/Orb Extraction";
        public override string GemExtractItemLabel { get; set; } = "Item";
        public override string GemExtractToolLabel { get; set; } = "Gem Essence";
        public override string GemExtractItemHint { get; set; } = "Place an item with embedded gems/orbs here.";
        public override string GemExtractToolHint { get; set; } = "Place a Gem Essence here.";
        public override string GemExtractRequesting { get; set; } = "Requesting embedded gems...";
        public override string GemExtractInsertItem { get; set; } = "Insert an item to view embedded gems.";
        public override string GemExtractNoEmbeddedGems { get; set; } = "No embedded gems.";
        /// <summary>
        /// {0} is an unformatted count.
        /// </summary>
        public override string GemExtractEmbeddedCountFormat { get; set; } = "Embedded Gems / Orbs: {0}";
        public override string GemExtractIconColumn { get; set; } = "Icon";
        public override string GemExtractNameColumn { get; set; } = "Name";
        public override string GemExtractActionColumn { get; set; } = "Action";
        public override string GemExtractCostTitle { get; set; } = "Extraction Cost";
        /// <summary>
        /// 5000 gives 'Per gem/orb: 5,000 Gold.'
        /// </summary>
        public override string GemExtractPerGemCostFormat { get; set; } = "Per gem/orb: {0:#,##0} Gold.";
        /// <summary>
        /// The empty variant of GemExtractAllCostFormat, with a dash in place of an amount.
        /// </summary>
        public override string GemExtractAllEmpty { get; set; } = "Extract All: -";
        public override string GemExtractAllButton { get; set; } = "Extract All";
        public override string GemExtractButton { get; set; } = "Extract";
        /// <summary>
        /// 15000 gives 'Extract All: 15,000 Gold + Gem Essence.'
        /// </summary>
        public override string GemExtractAllCostFormat { get; set; } = "Extract All: {0:#,##0} Gold + Gem Essence.";
        /// <summary>
        /// These are the appearance rental labels.
        /// </summary>
        public override string AppearanceRentalPremiumTitle { get; set; } = "Premium Wardrobe";
        public override string AppearanceRentalTitle { get; set; } = "Appearance Rental";
        public override string AppearanceRentalWeaponTab { get; set; } = "Weapon";
        public override string AppearanceRentalArmourTab { get; set; } = "Armour";
        public override string AppearanceRentalCharacterPreview { get; set; } = "Character Preview";
        public override string AppearanceRentalSelectAppearance { get; set; } = "Select appearance";
        public override string AppearanceRentalNoAvailable { get; set; } = "No appearances available";
        public override string AppearanceRentalTypeNone { get; set; } = "Type: -";
        public override string AppearanceRentalTypeWeapon { get; set; } = "Type: Weapon";
        public override string AppearanceRentalTypeArmour { get; set; } = "Type: Armour";
        /// <summary>
        /// 123456 gives 'GameGold: 123,456'.
        /// </summary>
        public override string AppearanceRentalGoldFormat { get; set; } = "GameGold: {0:#,##0}";
        /// <summary>
        /// Each duration has an empty text, a priced text and an unavailable text. The day counts 3
        /// and 7 are literal in all of them.
        /// </summary>
        public override string AppearanceRentalThreeDaysEmpty { get; set; } = "3 days: -";
        public override string AppearanceRentalSevenDaysEmpty { get; set; } = "7 days: -";
        /// <summary>
        /// 2000 gives '3 days: 2,000 GameGold'. The seven-day format has the same shape.
        /// </summary>
        public override string AppearanceRentalThreeDaysFormat { get; set; } = "3 days: {0:#,##0} GameGold";
        public override string AppearanceRentalSevenDaysFormat { get; set; } = "7 days: {0:#,##0} GameGold";
        public override string AppearanceRentalThreeDaysUnavailable { get; set; } = "3 days: unavailable";
        public override string AppearanceRentalSevenDaysUnavailable { get; set; } = "7 days: unavailable";
        public override string AppearanceRentalBuy3Days { get; set; } = "Buy 3 days";
        public override string AppearanceRentalBuy7Days { get; set; } = "Buy 7 days";
        public override string AppearanceRentalInfo { get; set; } = "Rental appearance overrides normal equipment, but Costume has priority. Matching weapon + armour activates a Style Set Bonus.";
        /// <summary>
        /// The dash here is an em dash character.
        /// </summary>
        public override string AppearanceRentalSetInactive { get; set; } = "Style Set: inactive — rent a matching weapon and armour from the same collection.";
        /// <summary>
        /// {0} is the set name and {1} the bonus text, so ('Royal', '+2 Accuracy, +2 Agility')
        /// gives 'Style Set: Royal — +2 Accuracy, +2 Agility'.
        /// </summary>
        public override string AppearanceRentalSetActiveFormat { get; set; } = "Style Set: {0} — {1}";
        public override string AppearanceRentalSetPreviewFormat { get; set; } = "Style Set: {0} — full set bonus: {1}";
        /// <summary>
        /// The set bonuses are descriptive strings; the figures in them are fixed text.
        /// </summary>
        public override string AppearanceRentalSetRoyalBonus { get; set; } = "+2 Accuracy, +2 Agility";
        public override string AppearanceRentalSetNumaBonus { get; set; } = "+2% Max HP";
        public override string AppearanceRentalSetFrostboundBonus { get; set; } = "+1 AC, +1 MR";
        public override string AppearanceRentalSetDragonAbyssBonus { get; set; } = "+2% EXP";
        public override string AppearanceRentalSetRiftforgedBonus { get; set; } = "+2% Gold";
        public override string AppearanceRentalSetCelestialBonus { get; set; } = "+1 Pick Up Range";
        public override string AppearanceRentalActiveArmourNone { get; set; } = "Armor rental: none";
        public override string AppearanceRentalActiveWeaponNone { get; set; } = "Weapon rental: none";
        public override string AppearanceRentalActiveArmourFormat { get; set; } = "Armor rental: {0}";
        public override string AppearanceRentalActiveWeaponFormat { get; set; } = "Weapon rental: {0}";
        public override string AppearanceRentalRemainingEmpty { get; set; } = "Remaining: -";
        public override string AppearanceRentalRemainingFormat { get; set; } = "Remaining: {0}";
        public override string AppearanceRentalExpired { get; set; } = "expired";
        public override string AppearanceRentalRemoveArmour { get; set; } = "Remove armor";
        public override string AppearanceRentalRemoveWeapon { get; set; } = "Remove weapon";
        public override string AppearanceRentalNoItem { get; set; } = "(no item)";
        /// <summary>
        /// {0} and {1} are unformatted and separated by a spaced bar, so ('2,000', '3,500') gives
        /// '3 days: 2,000   |   7 days: 3,500'.
        /// </summary>
        public override string AppearanceRentalRowCostFormat { get; set; } = "3 days: {0}   |   7 days: {1}";

        /// <summary>
        /// These are the master and student dialog labels. Each Format entry takes a single {0}.
        /// </summary>
        public override string MasterDialogTitle { get; set; } = "Master / Student";
        public override string MasterDialogAllowInvites { get; set; } = "Allow Master Invites";
        public override string MasterDialogInviteButton { get; set; } = "Invite";
        public override string MasterDialogEnterCharacterName { get; set; } = "Enter character name";
        public override string MasterDialogRequestTitle { get; set; } = "Master Request";
        public override string MasterDialogMasterTab { get; set; } = "Master";
        public override string MasterDialogStudentTab { get; set; } = "Student";
        public override string MasterDialogMasterNameFormat { get; set; } = "Master: {0}";
        public override string MasterDialogStudentNameFormat { get; set; } = "Student: {0}";
        public override string MasterDialogTimeFormat { get; set; } = "Time: {0}";
        public override string MasterDialogMasterExpFormat { get; set; } = "Master EXP: {0}";
        public override string MasterDialogStudentsTrainedFormat { get; set; } = "Students Trained: {0}";
        public override string MasterDialogRemoveMasterButton { get; set; } = "Remove Master";
        public override string MasterDialogRemoveStudentButton { get; set; } = "Remove Student";
        public override string MasterDialogRemoveMasterConfirm { get; set; } = "Remove your master?";
        public override string MasterDialogRemoveStudentConfirm { get; set; } = "Remove your student?";
        public override string MasterDialogConfirmTitle { get; set; } = "Confirm";

        /// <summary>
        /// These are the tower HUD texts. The Empty entries show dashes or zero as fixed text, and
        /// most of them have a Format counterpart that takes {0}.
        /// </summary>
        public override string TowerHudDefaultTitle { get; set; } = "Hades Tower";
        public override string TowerHudFloorEmpty { get; set; } = "Floor: -";
        public override string TowerHudFloorTimeEmpty { get; set; } = "Floor time: --:--";
        public override string TowerHudMobsEmpty { get; set; } = "Mobs: - / -";
        public override string TowerHudRunEmpty { get; set; } = "Run: --:--";
        public override string TowerHudLeftEmpty { get; set; } = "Left: --:--";
        public override string TowerHudExpEmpty { get; set; } = "XP: 0";
        public override string TowerHudRewardsEmpty { get; set; } = "Rewards: -";
        public override string TowerHudRewardsTitle { get; set; } = "Rewards:";
        public override string TowerHudFloorFormat { get; set; } = "Floor: {0}";
        /// <summary>
        /// 5 gives 'Floor: 5 FINAL'.
        /// </summary>
        public override string TowerHudFloorFinalFormat { get; set; } = "Floor: {0} FINAL";
        public override string TowerHudExitInFormat { get; set; } = "Exit in: {0}";
        public override string TowerHudNextFloorFormat { get; set; } = "Next floor: {0}";
        public override string TowerHudFloorTimeFormat { get; set; } = "Floor time: {0}";
        public override string TowerHudFloorTimeNoLimit { get; set; } = "Floor time: no limit";
        /// <summary>
        /// (12, 40) gives 'Mobs: 12 / 40'.
        /// </summary>
        public override string TowerHudMobsFormat { get; set; } = "Mobs: {0} / {1}";
        public override string TowerHudRunFormat { get; set; } = "Run: {0}";
        public override string TowerHudLeftFormat { get; set; } = "Left: {0}";
        public override string TowerHudLeftNoLimit { get; set; } = "Left: no limit";
        /// <summary>
        /// N0 is the standard number format with zero decimals and culture grouping, so 12345.6
        /// gives 'XP: 12,346'.
        /// </summary>
        public override string TowerHudExpFormat { get; set; } = "XP: {0:N0}";
        public override string TowerHudChanceFormat { get; set; } = "Chance: {0}";
        public override string TowerHudTargetRandomPlayer { get; set; } = "Target: random player";
        public override string TowerHudTargetEveryRewardPlayer { get; set; } = "Target: every reward player";

        /// <summary>
        /// The 500 in the respawn-here label is literal text, not a placeholder.
        /// </summary>
        public override string ReviveRespawnTown { get; set; } = "Respawn in Town";
        public override string ReviveRespawnHere { get; set; } = "Respawn Here - 500 FP";

        /// <summary>
        /// These are the horse rune upgrade labels and status texts.
        /// </summary>
        public override string HorseRuneUpgradeTitle { get; set; } = "Horse Rune Upgrade";
        public override string HorseRuneUpgradeRuneLabel { get; set; } = "Rune";
        public override string HorseRuneUpgradePutRuneHereHint { get; set; } = "Put Horse Rune here.";
        public override string HorseRuneUpgradePutRuneIntoSlot { get; set; } = "Put horse rune into slot.";
        public override string HorseRuneUpgradeChooseOneStat { get; set; } = "Choose one stat for next upgrade";
        public override string HorseRuneUpgradeButton { get; set; } = "Upgrade";
        public override string HorseRuneUpgradeInsertRuneTypes { get; set; } = "Insert War / Guard / Spirit rune.";
        public override string HorseRuneUpgradeNoRuneSelected { get; set; } = "No rune selected.";
        public override string HorseRuneUpgradeNotHorseRune { get; set; } = "This is not Horse Rune.";
        public override string HorseRuneUpgradeWrongItem { get; set; } = "Wrong item.";
        public override string HorseRuneUpgradeTypeFormat { get; set; } = "Type: {0}";
        /// <summary>
        /// The plus signs are literal, so (3, 10) gives 'Level: +3 / +10'.
        /// </summary>
        public override string HorseRuneUpgradeLevelFormat { get; set; } = "Level: +{0} / +{1}";
        public override string HorseRuneUpgradeExpMax { get; set; } = "EXP: MAX";
        /// <summary>
        /// (1500, 3000) gives 'EXP: 1,500 / 3,000'.
        /// </summary>
        public override string HorseRuneUpgradeExpFormat { get; set; } = "EXP: {0:#,##0} / {1:#,##0}";
        public override string HorseRuneUpgradeAlreadyMax { get; set; } = "Rune is already max level.";
        /// <summary>
        /// {0:#,##0} is the cost, {1} the currency and {2:#,##0} the amount held, so (5000, 'Gold',
        /// 12000) gives 'Cost: 5,000 Gold   You have: 12,000'.
        /// </summary>
        public override string HorseRuneUpgradeCostFormat { get; set; } = "Cost: {0:#,##0} {1}   You have: {2:#,##0}";
        public override string HorseRuneUpgradeSelectOneStat { get; set; } = "Select one stat.";
        public override string HorseRuneUpgradeNeedsMoreExp { get; set; } = "Rune needs more EXP.";
        public override string HorseRuneUpgradeNotEnoughCurrency { get; set; } = "Not enough currency.";
        /// <summary>
        /// 4 gives 'Ready: +4'.
        /// </summary>
        public override string HorseRuneUpgradeReadyFormat { get; set; } = "Ready: +{0}";
        public override string HorseRuneUpgradeTypeWar { get; set; } = "War";
        public override string HorseRuneUpgradeTypeGuard { get; set; } = "Guard";
        public override string HorseRuneUpgradeTypeSpirit { get; set; } = "Spirit";
        public override string HorseRuneUpgradeTypeUnknown { get; set; } = "Unknown";

        /// <summary>
        /// These are the recycle window texts.
        /// </summary>
        public override string NPCRecycleTitle { get; set; } = "Recycle";
        public override string NPCRecycleCraftedItemLabel { get; set; } = "Crafted item";
        public override string NPCRecyclePutCraftedItemHereHint { get; set; } = "Put crafted item here.";
        public override string NPCRecycleHelpText { get; set; } = "Recycle crafted item, smelt Horse Rune, or clean negative resistance stats. Positive resistance stays.";
        public override string NPCRecycleRefundColumn { get; set; } = "Refund";
        public override string NPCRecycleAmountColumn { get; set; } = "Amount";
        public override string NPCRecycleEmptyPutItem { get; set; } = "Put crafted item into slot.";
        public override string NPCRecycleButton { get; set; } = "Recycle";
        public override string NPCRecycleCleanNegativeResButton { get; set; } = "Clean Negative Res";

        public override string NPCRecycleReadyRecycleOrClean { get; set; } = "Ready to recycle or clean negative resistance.";
        public override string NPCRecycleNotCraftingResult { get; set; } = "This item is not a crafting result.";
        public override string NPCRecycleMultipleRecipesBlocked { get; set; } = "More than one recipe creates this item. Recycling is blocked for this result.";
        public override string NPCRecycleInvalidRecipeResultAmount { get; set; } = "Invalid recipe result amount.";
        public override string NPCRecycleInvalidAmount { get; set; } = "Invalid amount.";
        public override string NPCRecycleZeroRefund { get; set; } = "Selected amount gives 0 refund.";
        /// <summary>
        /// 3 gives 'Ready to recycle x3.'
        /// </summary>
        public override string NPCRecycleReadyRecycleFormat { get; set; } = "Ready to recycle x{0}.";
        public override string NPCRecycleCannotCleanHere { get; set; } = "This item cannot be cleaned here.";
        public override string NPCRecycleNoNegativeResistance { get; set; } = "No negative resistance to clean.";
        public override string NPCRecycleReadyCleanNegativeResistance { get; set; } = "Ready to clean negative resistance.";
        public override string NPCRecycleHorseRuneOneByOne { get; set; } = "Horse Rune must be recycled one by one.";
        public override string NPCRecycleHorseRuneNoUpgradeCostRefund { get; set; } = "This Horse Rune has no upgrade cost to refund.";
        public override string NPCRecycleCurrencyGoldFallback { get; set; } = "Gold";
        /// <summary>
        /// {0} is the rune level, {1:#,##0} the refund and {2} the currency, so (5, 25000, 'Gold')
        /// gives 'Ready to smelt Horse Rune +5. Refund: 25,000 Gold.'
        /// </summary>
        public override string NPCRecycleReadySmeltHorseRuneFormat { get; set; } = "Ready to smelt Horse Rune +{0}. Refund: {1:#,##0} {2}.";

        /// <summary>
        /// These are the stables dialog texts.
        /// </summary>
        public override string HorseDialogTitle { get; set; } = "Stables";
        public override string HorseDialogWindowText { get; set; } = "Horse";
        public override string HorseDialogHorseTab { get; set; } = "Horse";
        public override string HorseDialogRunesHeader { get; set; } = "Runes";
        public override string HorseDialogRuneWarShort { get; set; } = "War";
        public override string HorseDialogRuneGuardShort { get; set; } = "Def";
        public override string HorseDialogRuneSpiritShort { get; set; } = "Spi";
        public override string HorseDialogNoHorse { get; set; } = "No Horse";
        public override string HorseDialogLevelLabel { get; set; } = "Level";
        public override string HorseDialogExpLabel { get; set; } = "EXP";
        public override string HorseDialogFeedButton { get; set; } = "Feed";
        /// <summary>
        /// {0} sits inside the parentheses, so 100 gives 'Rename (100 Integral)'.
        /// </summary>
        public override string HorseDialogRenameButtonFormat { get; set; } = "Rename ({0} Integral)";
        public override string HorseDialogScalingTitle { get; set; } = "Scaling";
        public override string HorseDialogStatsHeader { get; set; } = "Horse Stats";
        public override string HorseDialogYourHorseFormat { get; set; } = "Your Horse: {0}";
        /// <summary>
        /// The escaped quotes wrap {1} in double quote characters, so ('Brown Horse', 'Dash')
        /// prints Your Horse: Brown Horse "Dash".
        /// </summary>
        public override string HorseDialogYourHorseNamedFormat { get; set; } = "Your Horse: {0} \"{1}\"";
        /// <summary>
        /// 0.# keeps at most one decimal, and the % sits outside the braces, so there is no
        /// scaling. 12.34 gives '+12.3%' and 12 gives '+12%'.
        /// </summary>
        public override string HorseDialogScalingTextFormat { get; set; } = "Horse level stat bonus: +{0:0.#}%";
        public override string HorseDialogNoHorseChat { get; set; } = "You don't have a horse.";
        /// <summary>
        /// The cost sits inside the parentheses, as in the rename button.
        /// </summary>
        public override string HorseDialogRenameInputMessageFormat { get; set; } = "Enter horse name (Cost: {0} Integral)";
        public override string HorseDialogRenameInputTitle { get; set; } = "Rename Horse";
        public override string HorseDialogNoHorseFood { get; set; } = "You don't have HorseFood.";
        public override string HorseDialogStableTab { get; set; } = "Collection";
        public override string HorseDialogOwned { get; set; } = "Unlocked";
        public override string HorseDialogLocked { get; set; } = "Locked";
        public override string HorseDialogSelected { get; set; } = "Active";
        public override string HorseDialogSelectButton { get; set; } = "Select mount";
        public override string HorseDialogManageAtNpc { get; set; } = "Mounts can be changed at the Stables NPC.";
        /// <summary>
        /// (2, 60) gives 'Taming requirement: R2, Level 60'.
        /// </summary>
        public override string HorseDialogRequirementFormat { get; set; } = "Taming requirement: R{0}, Level {1}";
        public override string HorseDialogCaptureHint { get; set; } = "Find a wild mount and tame it with a Taming Lasso. The mount remains permanently unlocked.";
        /// <summary>
        /// There is one entry per mount name.
        /// </summary>
        public override string HorseDialogBrown { get; set; } = "Brown Horse";
        public override string HorseDialogWhite { get; set; } = "White Horse";
        public override string HorseDialogRed { get; set; } = "Red Horse";
        public override string HorseDialogBlack { get; set; } = "Black Horse";
        public override string HorseDialogWhiteUnicorn { get; set; } = "White Unicorn";
        public override string HorseDialogRedUnicorn { get; set; } = "Red Unicorn";

        /// <summary>
        /// These are the PvP event window texts.
        /// </summary>
        public override string PvpEventTitle { get; set; } = "PvP Event";

        public override string PvpEventTabSignup { get; set; } = "Signup";
        public override string PvpEventTabTournamentRanking { get; set; } = "Tournament / Ranking";

        public override string PvpEventStatusFormat { get; set; } = "Status: {0}";
        public override string PvpEventModeFormat { get; set; } = "Mode: {0}";
        public override string PvpEventTimeDefault { get; set; } = "Time: -";
        /// <summary>
        /// The default counter and personal lines are complete literal texts containing zeros, not
        /// the Format entries filled with 0.
        /// </summary>
        public override string PvpEventCountDefault { get; set; } = "Registered: 0 | Alive/Remaining: 0";
        public override string PvpEventPersonalDefault { get; set; } = "You: not registered | K:0 D:0";
        public override string PvpEventSlot1Default { get; set; } = "Slot #1: -";
        public override string PvpEventSlot2Default { get; set; } = "Slot #2: -";
        public override string PvpEventRewardsHeader { get; set; } = "Rewards:";
        public override string PvpEventJoinButton { get; set; } = "Join";
        public override string PvpEventLeaveButton { get; set; } = "Leave";
        public override string PvpEventCurrentMatchDefault { get; set; } = "Current match: -";

        public override string PvpEventStateNone { get; set; } = "None";
        public override string PvpEventStateRegistrationOpen { get; set; } = "Registration open";
        public override string PvpEventStateRunning { get; set; } = "Running";

        public override string PvpEventModeTournament1v1 { get; set; } = "1v1 Tournament";
        public override string PvpEventModeFFA { get; set; } = "FFA";

        public override string PvpEventTimerStartsInFormat { get; set; } = "Starts in: {0}";
        public override string PvpEventTimerEndsInFormat { get; set; } = "Ends in: {0}";

        /// <summary>
        /// (20, 7) gives 'Registered: 20 | Alive: 7'. The tournament version says Remaining
        /// instead.
        /// </summary>
        public override string PvpEventCountFFAFormat { get; set; } = "Registered: {0} | Alive: {1}";
        public override string PvpEventCountTournamentFormat { get; set; } = "Registered: {0} | Remaining: {1}";

        /// <summary>
        /// {0} is a registration word, {1} kills and {2} deaths, so ('registered', 3, 1) gives
        /// 'You: registered | K:3 D:1'.
        /// </summary>
        public override string PvpEventPersonalFormat { get; set; } = "You: {0} | K:{1} D:{2}";
        public override string PvpEventPersonalRegistered { get; set; } = "registered";
        public override string PvpEventPersonalNotRegistered { get; set; } = "not registered";

        /// <summary>
        /// {0} is the slot number, {1} a label, {2} a time and {3} text in parentheses. In the C#
        /// literal \\: becomes \:, so the format reads hh\:mm and the colon is a quoted literal,
        /// which TimeSpan custom formats require. A TimeSpan of 9 hours 5 minutes prints 09:05; for
        /// a DateTime, hh is the 12-hour clock.
        /// </summary>
        public override string PvpEventSlotFormat { get; set; } = "Slot #{0}: {1} {2:hh\\:mm} ({3})";

        /// <summary>
        /// ('A', 'B', '1:30') gives 'Current match: A vs B | 1:30'.
        /// </summary>
        public override string PvpEventCurrentMatchFormat { get; set; } = "Current match: {0} vs {1} | {2}";

        public override string PvpEventRankingFFALive { get; set; } = "FFA Ranking (live)";
        public override string PvpEventRankingFFA { get; set; } = "FFA Ranking";
        public override string PvpEventNoData { get; set; } = "No data.";

        /// <summary>
        /// The day names are literal entries starting from Sunday, independent of any culture's day
        /// names.
        /// </summary>
        public override string PvpEventDaySunday { get; set; } = "Sunday";
        public override string PvpEventDayMonday { get; set; } = "Monday";
        public override string PvpEventDayTuesday { get; set; } = "Tuesday";
        public override string PvpEventDayWednesday { get; set; } = "Wednesday";
        public override string PvpEventDayThursday { get; set; } = "Thursday";
        public override string PvpEventDayFriday { get; set; } = "Friday";
        public override string PvpEventDaySaturday { get; set; } = "Saturday";

        /// <summary>
        /// Opens the NPC Dialog group, and the attribute attaches only to NPCDialogGoodsTitle.
        /// NPCDialogUseGuildFundsColon differs from NPCDialogUseGuildFunds further down only by its
        /// colon.
        /// </summary>
        [ConfigSection("NPC Dialog")]
        public override string NPCDialogGoodsTitle { get; set; } = "Goods";
        public override string NPCDialogBuyButton { get; set; } = "Buy";
        public override string NPCDialogUseGuildFundsColon { get; set; } = "Use Guild Funds:";

        public override string NPCDialogBuyItemTitle { get; set; } = "Buy Item";
        /// <summary>
        /// The quality and purity lines each take one unformatted {0}.
        /// </summary>
        public override string NPCDialogQualityFormat { get; set; } = "Quality: {0}";
        public override string NPCDialogPurityFormat { get; set; } = "Purity: {0}";
        public override string NPCDialogCanUseItem { get; set; } = "Can use Item";
        public override string NPCDialogCannotUseItem { get; set; } = "Cannot use Item";
        /// <summary>
        /// Three recipe-requirement texts: missing data, a header ending in a colon, and the none
        /// case.
        /// </summary>
        public override string NPCDialogRecipeMissingData { get; set; } = "Recipe requirements: missing recipe data.";
        public override string NPCDialogRecipeRequirementsHeader { get; set; } = "Recipe requirements:";
        public override string NPCDialogRecipeRequirementsNone { get; set; } = "Recipe requirements: none.";
        public override string NPCDialogRequirementLabel { get; set; } = "Requirement";

        /// <summary>
        /// These are the repair window labels.
        /// </summary>
        public override string NPCDialogRepairItemsTitle { get; set; } = "Repair Items";
        public override string NPCDialogRepairCostLabel { get; set; } = "Repair Cost:";
        public override string NPCDialogInventoryButton { get; set; } = "Inventory";
        public override string NPCDialogEquipmentButton { get; set; } = "Equipment";
        public override string NPCDialogStorageButton { get; set; } = "Storage";
        public override string NPCDialogGuildStorageButton { get; set; } = "Guild Storage";
        public override string NPCDialogSpecialRepairCheckBox { get; set; } = "Special Repair";
        public override string NPCDialogUseGuildFunds { get; set; } = "Use Guild Funds";
        public override string NPCDialogRepairButton { get; set; } = "Repair";

        /// <summary>
        /// These are the refine window labels.
        /// </summary>
        public override string NPCDialogRefineTitle { get; set; } = "Refine";
        public override string NPCDialogAccessoriesLabel { get; set; } = "Accessories";
        public override string NPCDialogSpecialLabel { get; set; } = "Special";
        public override string NPCDialogSubmitButton { get; set; } = "Submit";
        public override string NPCDialogQualityLabel { get; set; } = "Quality:";

        public override string NPCDialogRefinesTitle { get; set; } = "Refines";
        public override string NPCDialogRetrieveButton { get; set; } = "Retrieve";
        public override string NPCDialogDurabilityLabel { get; set; } = "Durability";
        public override string NPCDialogRefineTypeLabel { get; set; } = "Refine Type:";
        public override string NPCDialogNoneLabel { get; set; } = "None";
        public override string NPCDialogSuccessChanceLabel { get; set; } = "Success Chance:";
        public override string NPCDialogMaximumChanceLabel { get; set; } = "Maximum Chance:";
        public override string NPCDialogTimeLeftLabel { get; set; } = "Time Left:";
        /// <summary>
        /// 30 gives '30 Seconds', and 1 still reads 'Seconds'.
        /// </summary>
        public override string NPCDialogSecondsFormat { get; set; } = "{0} Seconds";

        /// <summary>
        /// These are the quest list labels. NPCDialogCompleteButton and NPCDialogCompleteStatus
        /// share the word but are separate entries.
        /// </summary>
        public override string NPCDialogQuestListTitle { get; set; } = "Quest List";
        public override string NPCDialogAcceptableQuestsLabel { get; set; } = "Acceptable Quests";
        public override string NPCDialogQuestTitle { get; set; } = "Quest";
        public override string NPCDialogAcceptButton { get; set; } = "Accept";
        public override string NPCDialogCompleteButton { get; set; } = "Complete";
        public override string NPCDialogCompleteStatus { get; set; } = "Complete";

        /// <summary>
        /// These companion formats follow CompanionDialogLevelFormat and
        /// CompanionDialogHungerFormat; the '{0} of {1}' shape also serves the index line.
        /// </summary>
        public override string NPCDialogCompanionLevelFormat { get; set; } = "Lv. {0}";
        public override string NPCDialogCompanionHungerFormat { get; set; } = "{0} of {1}";
        public override string NPCDialogCompanionIndexFormat { get; set; } = "{0} of {1}";

        /// <summary>
        /// These are the adopt and naming labels.
        /// </summary>
        public override string NPCDialogAdoptCompanionTitle { get; set; } = "Adopt Companion";
        public override string NPCDialogNameLabel { get; set; } = "Name";
        public override string NPCDialogPriceLabel { get; set; } = "Price";
        public override string NPCDialogAdoptButton { get; set; } = "Adopt";
        public override string NPCDialogUnlockButton { get; set; } = "Unlock";

        public override string NPCDialogNameYourCompanionTitle { get; set; } = "Name your companion";
        public override string NPCDialogCompanionNameLabel { get; set; } = "Companion Name";

        /// <summary>
        /// {0} is the item and {1} the appearance, in separate paragraphs after \n\n. ('Ticket',
        /// 'Cat') asks about using a Ticket, then adds a line about unlocking the Cat appearance
        /// for new companions.
        /// </summary>
        public override string NPCDialogUnlockAppearanceConfirm { get; set; } = "Are you sure you want to use a {0}?\n\nThis will unlock the {1} appearance for new companions";
        public override string NPCDialogUnlockAppearanceTitle { get; set; } = "Unlock Appearance";

        /// <summary>
        /// These are the companion storage labels and prompts.
        /// </summary>
        public override string NPCDialogCompanionStorageTitle { get; set; } = "Companion Storage";
        public override string NPCDialogLevelLabel { get; set; } = "Level";
        public override string NPCDialogExpLabel { get; set; } = "Exp";
        public override string NPCDialogHungerLabel { get; set; } = "Hunger";
        public override string NPCDialogStoreButton { get; set; } = "Store";
        public override string NPCDialogReleaseButton { get; set; } = "Release";
        public override string NPCDialogChangeSkinButton { get; set; } = "Change Skin";
        public override string NPCDialogUsesSelectedAppearanceHint { get; set; } = "Uses the appearance selected on the left.";
        /// <summary>
        /// {0} is the name of whoever the companion is with.
        /// </summary>
        public override string NPCDialogCompanionCurrentlyWith { get; set; } = "The Companion is currently with {0}.";
        public override string NPCDialogReleaseCompanionConfirm { get; set; } = "Are you sure you wish to release your companion?";
        public override string NPCDialogConfirmReleaseTitle { get; set; } = "Confirm Release";
        public override string NPCDialogSelectCompanionAppearanceFirst { get; set; } = "Select the companion appearance on the left first.";
        public override string NPCDialogCompanionAlreadyUsingAppearance { get; set; } = "This companion is already using that appearance.";
        public override string NPCDialogFreeCost { get; set; } = "Free";
        /// <summary>
        /// {0} and {1} are the current and new appearances and {2} the cost text, which can be the
        /// NPCDialogFreeCost word. ('Cat', 'Dog', 'Free') gives 'Change Cat to Dog?', a blank line,
        /// then 'Cost: Free'.
        /// </summary>
        public override string NPCDialogChangeCompanionSkinConfirm { get; set; } = "Change {0} to {1}?\n\nCost: {2}";
        public override string NPCDialogChangeCompanionSkinTitle { get; set; } = "Change Companion Skin";

        public override string NPCDialogRingLabel { get; set; } = "Ring";
        public override string NPCDialogBindButton { get; set; } = "Bind";

        /// <summary>
        /// These are the refinement stone material labels.
        /// </summary>
        public override string NPCDialogRefinementStoneTitle { get; set; } = "Refinement Stone";
        public override string NPCDialogIronOreLabel { get; set; } = "Iron Ore";
        public override string NPCDialogSilverOreLabel { get; set; } = "Silver Ore";
        public override string NPCDialogDiamondLabel { get; set; } = "Diamond";
        public override string NPCDialogGoldOreLabel { get; set; } = "Gold Ore";
        public override string NPCDialogCrystalLabel { get; set; } = "Crystal";
        public override string NPCDialogGoldLabel { get; set; } = "Gold";

        /// <summary>
        /// These are the fragment window labels. The cost label names gold in parentheses.
        /// </summary>
        public override string NPCDialogFragmentItemsTitle { get; set; } = "Fragment Items";
        public override string NPCDialogFragmentCostLabel { get; set; } = "Fragment Cost (Gold):";
        public override string NPCDialogSelectAllButton { get; set; } = "Select All";
        public override string NPCDialogFragmentButton { get; set; } = "Fragment";

        /// <summary>
        /// These are the master refine material labels.
        /// </summary>
        public override string NPCDialogMasterRefineTitle { get; set; } = "Master Refine";
        public override string NPCDialogFragmentILabel { get; set; } = "Fragment I";
        public override string NPCDialogFragmentIILabel { get; set; } = "Fragment II";
        public override string NPCDialogFragmentIIILabel { get; set; } = "Fragment III";
        public override string NPCDialogRefinementStoneLabel { get; set; } = "Refinement Stone";

        public override string NPCDialogEvaluateButton { get; set; } = "Evaluate";
        public override string NPCDialogEvaluationConfirm { get; set; } = "Are you sure you want to pay for an evaluation?";
        public override string NPCDialogEvaluationTitle { get; set; } = "Evaluation";
        /// <summary>
        /// 2500 gives 'Cost: 2,500'.
        /// </summary>
        public override string NPCDialogCostFormat { get; set; } = "Cost: {0:#,##0}";

        /// <summary>
        /// These are the accessory upgrade and leveling labels.
        /// </summary>
        public override string NPCDialogAccessoryUpgradeTitle { get; set; } = "Accessory Upgrade";
        public override string NPCDialogItemLabel { get; set; } = "Item";
        public override string NPCDialogAttackElementLabel { get; set; } = "Attack Element";

        public override string NPCDialogAccessoryLevelingTitle { get; set; } = "Accessory Leveling";
        public override string NPCDialogAccessoryLabel { get; set; } = "Accessory";
        public override string NPCDialogLevelingCostLabel { get; set; } = "Leveling Cost:";
        public override string NPCDialogLevelUpButton { get; set; } = "Level Up";
        public override string NPCDialogItemsLabel { get; set; } = "Items";
        public override string NPCDialogResetButton { get; set; } = "Reset";

        /// <summary>
        /// These are the reforge window labels. Each colour word is a separate entry.
        /// </summary>
        public override string NPCDialogWeaponCraftTitle { get; set; } = "Weapon / Shield Reforge";
        public override string NPCDialogTemplateWeaponLabel { get; set; } = "Weapon / Shield";
        public override string NPCDialogClassLabel { get; set; } = "Class:";
        public override string NPCDialogStatsLabel { get; set; } = "Stats:";
        public override string NPCDialogYellowLabel { get; set; } = "Yellow";
        public override string NPCDialogBlueLabel { get; set; } = "Blue";
        public override string NPCDialogRedLabel { get; set; } = "Red";
        public override string NPCDialogPurpleLabel { get; set; } = "Purple";
        public override string NPCDialogGreenLabel { get; set; } = "Green";
        public override string NPCDialogGreyLabel { get; set; } = "Grey";
        public override string NPCDialogCraftButton { get; set; } = "Reforge";

        /// <summary>
        /// These are the accessory refine labels.
        /// </summary>
        public override string NPCDialogAccessoryRefineTitle { get; set; } = "Accessory Refine";
        public override string NPCDialogOreLabel { get; set; } = "Ore";
        public override string NPCDialogCopiesOfAccessoryLabel { get; set; } = "Copies Of Accessory";
        public override string NPCDialogRefineOptionsLabel { get; set; } = "Refine Options";
        public override string NPCDialogRefineCostLabel { get; set; } = "Refine Cost:";
        public override string NPCDialogRefineButton { get; set; } = "Refine";

        /// <summary>
        /// These are the atlas dialog labels.
        /// </summary>
        public override string AtlasDialogTitle { get; set; } = "Hades Atlas";

        public override string AtlasDialogMonsterTab { get; set; } = "Monster Atlas";
        public override string AtlasDialogItemDropCheckTab { get; set; } = "Item Drop Check";

        public override string AtlasDialogMonsterSearchLabel { get; set; } = "Monster:";
        public override string AtlasDialogItemSearchLabel { get; set; } = "Item:";
        public override string AtlasDialogSearchButton { get; set; } = "Search";

        public override string AtlasDialogStatsTitle { get; set; } = "Stats";
        public override string AtlasDialogResistancesTitle { get; set; } = "Resistances";
        public override string AtlasDialogRespawnLocationsTitle { get; set; } = "Respawn Locations";

        /// <summary>
        /// The column labels end with a colon and keep the abbreviated words as written.
        /// </summary>
        public override string AtlasDialogRespawnMapColumn { get; set; } = "RespMap:";
        public override string AtlasDialogRespawnTimeColumn { get; set; } = "RespTime:";
        public override string AtlasDialogRespawnCountColumn { get; set; } = "RespCount:";

        public override string AtlasDialogItemStatsTitle { get; set; } = "Item Stats";
        public override string AtlasDialogDropsFromTitle { get; set; } = "Drops From";

        public override string AtlasDialogMobMapColumn { get; set; } = "Mob / Map";
        public override string AtlasDialogChanceColumn { get; set; } = "Chance";
        public override string AtlasDialogAmountColumn { get; set; } = "Amount";

        public override string AtlasDialogNameColumn { get; set; } = "Name";
        public override string AtlasDialogItemColumn { get; set; } = "Item";
        public override string AtlasDialogNoMonstersFound { get; set; } = "No monsters found.";
        /// <summary>
        /// {0} is the searched text, so 'abc' gives 'No monster found: abc'.
        /// </summary>
        public override string AtlasDialogNoMonsterFoundFormat { get; set; } = "No monster found: {0}";
        /// <summary>
        /// {0} receives a type word, such as one of the Boss, World Boss, Sub Boss, Special or Mob
        /// entries that follow.
        /// </summary>
        public override string AtlasDialogMonsterLevelFormat { get; set; } = "Level: {0}";
        public override string AtlasDialogMonsterTypeFormat { get; set; } = "Type: {0}";
        public override string AtlasDialogMonsterTypeBoss { get; set; } = "Boss";
        public override string AtlasDialogMonsterTypeWorldBoss { get; set; } = "World Boss";
        public override string AtlasDialogMonsterTypeSubBoss { get; set; } = "Sub Boss";
        public override string AtlasDialogMonsterTypeSpecial { get; set; } = "Special";
        public override string AtlasDialogMonsterTypeMob { get; set; } = "Mob";
        public override string AtlasDialogNoItemsFound { get; set; } = "No items found.";
        public override string AtlasDialogNoItemFoundFormat { get; set; } = "No item found: {0}";
        public override string AtlasDialogItemRarityFormat { get; set; } = "Rarity: {0}";
        public override string AtlasDialogItemTypeEffectFormat { get; set; } = "Type: {0} / Effect: {1}";
        /// <summary>
        /// {0} is followed by a comma, then {1} and {2} separated by a space.
        /// </summary>
        public override string AtlasDialogItemReqFormat { get; set; } = "Req: {0}, {1} {2}";
        public override string AtlasDialogNoBaseStats { get; set; } = "No base stats.";
        public override string AtlasDialogUnknownEventSpawn { get; set; } = "Unknown / Event Spawn";
        /// <summary>
        /// 12 gives 'Drops From (12)', the counted form of AtlasDialogDropsFromTitle.
        /// </summary>
        public override string AtlasDialogDropsFromCountFormat { get; set; } = "Drops From ({0})";
        /// <summary>
        /// The base and real chance lines take an already formatted {0}. The MonsterDropItems
        /// entries below hold the same texts as separate properties.
        /// </summary>
        public override string AtlasDialogBaseChanceFormat { get; set; } = "Base: {0}";
        public override string AtlasDialogRealChanceFormat { get; set; } = "Real: {0}";
        public override string AtlasDialogPartDrop { get; set; } = "Part Drop";
        public override string AtlasDialogFullDrop { get; set; } = "Full Drop";
        /// <summary>
        /// 'Fire' gives 'Fire Affinity'.
        /// </summary>
        public override string AtlasDialogAffinityFormat { get; set; } = "{0} Affinity";

        /// <summary>
        /// These are the drop-rate window labels.
        /// </summary>
        public override string MonsterDropItemsTitle { get; set; } = "Drop Rate";
        public override string MonsterDropItemsColumnItemName { get; set; } = "Item Name";
        public override string MonsterDropItemsColumnAmount { get; set; } = "Amount";
        public override string MonsterDropItemsColumnChance { get; set; } = "Chance";
        public override string MonsterDropItemsColumnDropType { get; set; } = "Drop Type";
        /// <summary>
        /// {0} follows the colon and a space.
        /// </summary>
        public override string MonsterDropItemsDropsFromTitle { get; set; } = "Drops from: {0}";
        public override string MonsterDropItemsBaseChanceFormat { get; set; } = "Base: {0}";
        public override string MonsterDropItemsRealChanceFormat { get; set; } = "Real: {0}";
        /// <summary>
        /// {0:0} rounds to a whole number, and the % sits outside the braces, so the value is
        /// already a percentage. 25 gives '(You DropRate:+25%)' and 12.6 gives '+13%'.
        /// </summary>
        public override string MonsterDropItemsYourDropRateFormat { get; set; } = "(You DropRate:+{0:0}%)";
        public override string MonsterDropItemsPartDrop { get; set; } = "Part Drop";
        public override string MonsterDropItemsFullDrop { get; set; } = "Full Drop";

        /// <summary>
        /// These are the magic school names. Fire through Physical repeat the CommonStatus words as
        /// separate entries.
        /// </summary>
        public override string MagicDialogSchoolActive { get; set; } = "Active";
        public override string MagicDialogSchoolPassive { get; set; } = "Passive";
        public override string MagicDialogSchoolToggle { get; set; } = "Toggle";
        public override string MagicDialogSchoolHorse { get; set; } = "Horse";
        public override string MagicDialogSchoolFire { get; set; } = "Fire";
        public override string MagicDialogSchoolIce { get; set; } = "Ice";
        public override string MagicDialogSchoolLightning { get; set; } = "Lightning";
        public override string MagicDialogSchoolWind { get; set; } = "Wind";
        public override string MagicDialogSchoolPhantom { get; set; } = "Phantom";
        public override string MagicDialogSchoolHoly { get; set; } = "Holy";
        public override string MagicDialogSchoolDark { get; set; } = "Dark";
        public override string MagicDialogSchoolPhysical { get; set; } = "Physical";
        public override string MagicDialogSchoolAtrocity { get; set; } = "Atrocity";
        public override string MagicDialogSchoolKill { get; set; } = "Kill";
        public override string MagicDialogSchoolAssassination { get; set; } = "Assassination";
        public override string MagicDialogSchoolNone { get; set; } = "None";

        /// <summary>
        /// These are the skill property words for tooltips.
        /// </summary>
        public override string MagicTooltipPropertyNone { get; set; } = "None";
        public override string MagicTooltipPropertyActive { get; set; } = "Active";
        public override string MagicTooltipPropertyPassive { get; set; } = "Passive";
        public override string MagicTooltipPropertyAugmentation { get; set; } = "Augmentation";
        public override string MagicTooltipPropertyToggle { get; set; } = "Toggle";
        public override string MagicTooltipPropertyCharge { get; set; } = "Charge";
        public override string MagicTooltipMaxLevel { get; set; } = "Max Level";
        /// <summary>
        /// {0} follows 'Current level:'.
        /// </summary>
        public override string MagicTooltipCurrentLevelExperienceFormat { get; set; } = "Current level: {0}";
        public override string MagicTooltipNotLearned { get; set; } = "Not learned";
        /// <summary>
        /// (2, 30) gives 'Rank 2 requirement: Level 30'.
        /// </summary>
        public override string MagicTooltipRankRequirementFormat { get; set; } = "Rank {0} requirement: Level {1}";

        /// <summary>
        /// Fixed guidance text; the level ranges in it are literal.
        /// </summary>
        public override string MagicTooltipRankBooksRequirement { get; set; } = "Lv1-Lv3: train by using the skill. Lv4-Lv7: matching Skill Stone at the Skill Master";
        public override string MagicDialogLevelFormat { get; set; } = "Level: {0}";
        public override string MagicDialogRequiredLevelFormat { get; set; } = "Required Level: {0}";
        /// <summary>
        /// (150, 400) gives 'Experience: 150/400'.
        /// </summary>
        public override string MagicDialogExperienceFormat { get; set; } = "Experience: {0}/{1}";
        public override string MagicDialogExperienceMaxLevel { get; set; } = "Experience: Max Level";
        /// <summary>
        /// Uses \r\n, a carriage return and line feed, where the other texts here use \n alone. The
        /// label prints as 'Not' and 'Learned' on separate lines.
        /// </summary>
        public override string MagicDialogNotLearned { get; set; } = "Not\r\nLearned";
        public override string MagicDialogDetailsLabel { get; set; } = "Details";
        /// <summary>
        /// 3 gives 'Next level: 3 Stone(s)'.
        /// </summary>
        public override string MagicDialogStoneUpgradeFormat { get; set; } = "Next level: {0} Stone(s)";
        public override string MagicDialogStoneMaxLevel { get; set; } = "Maximum level";
        public override string MagicDialogDisciplineFixedRank { get; set; } = "Discipline: fixed rank";
        public override string MagicDialogAutoUnlockPending { get; set; } = "Unlocks automatically";
        /// <summary>
        /// (2, 45) gives 'Auto: R2 • Lv 45'.
        /// </summary>
        public override string MagicDialogAutoUnlockGateFormat { get; set; } = "Auto: R{0} • Lv {1}";
        /// <summary>
        /// ('Fireball', 1, 30) gives 'Auto-unlock: Fireball • R1 • level 30'.
        /// </summary>
        public override string MagicTooltipAutoUnlockFormat { get; set; } = "Auto-unlock: {0} • R{1} • level {2}";
        public override string MagicTooltipPrerequisiteFormat { get; set; } = "Requires skill: {0}";
        /// <summary>
        /// (2, 'Skill Stone') gives 'Next mastery level: 2x Skill Stone'.
        /// </summary>
        public override string MagicTooltipMasteryCostFormat { get; set; } = "Next mastery level: {0}x {1}";
        /// <summary>
        /// (3, 4) gives 'Requires: R3 + Discipline D4'.
        /// </summary>
        public override string MagicTooltipMasteryGateFormat { get; set; } = "Requires: R{0} + Discipline D{1}";
        /// <summary>
        /// Six placeholders in order: {0} name, {1} after R, {2} level, {3} required skill with its
        /// level {4} after Lv, and {5} the mastery cap after Lv. ('A', 1, 50, 'B', 3, 5) gives
        /// 'Upgrade: A • R1 • level 50 • requires B Lv3 • follows base mastery up to Lv5'.
        /// </summary>
        public override string MagicTooltipLinkedEnhancementFormat { get; set; } = "Upgrade: {0} • R{1} • level {2} • requires {3} Lv{4} • follows base mastery up to Lv{5}";
        /// <summary>
        /// (2, 1, 60) gives 'Discipline D2: R1 • level 60 • skill at Lv3'. The Lv3 is literal.
        /// </summary>
        public override string MagicTooltipDisciplineMilestoneFormat { get; set; } = "Discipline D{0}: R{1} • level {2} • skill at Lv3";
        public override string MagicBarPreviousSetHint { get; set; } = "Previous skill set";
        /// <summary>
        /// {0} follows 'Skill set:'.
        /// </summary>
        public override string MagicBarSetHint { get; set; } = "Skill set: {0}";
        public override string MagicBarNextSetHint { get; set; } = "Next skill set";
        /// <summary>
        /// 5 gives '5s'.
        /// </summary>
        public override string MagicBarCooldownSecondsFormat { get; set; } = "{0}s";

        /// <summary>
        /// These are the skill level-up row texts.
        /// </summary>
        public override string NPCSkillLevelUpLockedLearnFirst { get; set; } = "Locked (waiting for auto-unlock)";
        public override string NPCSkillLevelUpRowLevelMaxFormat { get; set; } = "Level {0} / MAX";
        /// <summary>
        /// (2, 3) gives 'Upgrade: 2 -&gt; 3', with an ASCII arrow.
        /// </summary>
        public override string NPCSkillLevelUpRowUpgradeFormat { get; set; } = "Upgrade: {0} -> {1}";

        public override string NPCSkillLevelUpTitle { get; set; } = "Skill Level Up";
        public override string NPCSkillLevelUpOnlyUpgradable { get; set; } = "Only upgradable";
        public override string NPCSkillLevelUpSearchButton { get; set; } = "Search";
        /// <summary>
        /// The prompt itself states that an empty filter means all skills.
        /// </summary>
        public override string NPCSkillLevelUpSearchPrompt { get; set; } = "Filter by skill name (empty = all)";
        public override string NPCSkillLevelUpSearchTitle { get; set; } = "Skill Search";
        public override string NPCSkillLevelUpClearButton { get; set; } = "Clear";
        /// <summary>
        /// 4 gives 'x4'.
        /// </summary>
        public override string NPCSkillLevelUpStoneCountFormat { get; set; } = "x{0}";
        public override string NPCSkillLevelUpSelectSkill { get; set; } = "Select a skill.";
        public override string NPCSkillLevelUpUpgradeButton { get; set; } = "Upgrade";

        /// <summary>
        /// These are the skill level-up status lines.
        /// </summary>
        public override string NPCSkillLevelUpNoPlayer { get; set; } = "No player.";
        public override string NPCSkillLevelUpNoUpgradableSkills { get; set; } = "No upgradable skills.";
        public override string NPCSkillLevelUpLockedSkillFormat { get; set; } = "Locked: {0}";
        /// <summary>
        /// ('Fireball', 7) gives 'Maxed: Fireball (Lv 7)'.
        /// </summary>
        public override string NPCSkillLevelUpMaxedSkillFormat { get; set; } = "Maxed: {0} (Lv {1})";
        public override string NPCSkillLevelUpLockedLevelFormat { get; set; } = "Locked Lv {0}: {1}";
        /// <summary>
        /// The two spaces before the parenthesis are part of the text, so ('Fireball', 3, 4) gives
        /// 'Upgrade: Fireball  (Lv 3 -&gt; 4)'.
        /// </summary>
        public override string NPCSkillLevelUpUpgradeSkillFormat { get; set; } = "Upgrade: {0}  (Lv {1} -> {2})";
        /// <summary>
        /// Rebirth 2 and Rebirth 4 have fixed texts alongside the general
        /// NPCSkillLevelUpRebirthRequiredFormat.
        /// </summary>
        public override string NPCSkillLevelUpRebirth2Required { get; set; } = "Rebirth 2 required.";
        public override string NPCSkillLevelUpRebirth4Required { get; set; } = "Rebirth 4 required.";
        public override string NPCSkillLevelUpRebirthRequiredFormat { get; set; } = "Rebirth {0} required.";
        public override string NPCSkillLevelUpDisciplineRequiredFormat { get; set; } = "Discipline D{0} required.";
        public override string NPCSkillLevelUpNoStoneForClass { get; set; } = "No skill stone for this class.";
        /// <summary>
        /// (2, 'Skill Stone', 5) gives 'Cost: 2x Skill Stone   (You have: 5)'.
        /// </summary>
        public override string NPCSkillLevelUpCostFormat { get; set; } = "Cost: {0}x {1}   (You have: {2})";

        /// <summary>
        /// These are the daily reward window texts.
        /// </summary>
        public override string DailyRewardTitle { get; set; } = "Daily Reward";
        public override string DailyRewardTodayLabel { get; set; } = "Today's reward:";
        public override string DailyRewardNextPlaceholder { get; set; } = "Next reward: -";
        public override string DailyRewardClaimButton { get; set; } = "Pick up";
        /// <summary>
        /// 3 gives "Today's reward: day 3", and the claimed variant appends ' (claimed)'.
        /// </summary>
        public override string DailyRewardTodayFormat { get; set; } = "Today's reward: day {0}";
        public override string DailyRewardTodayClaimedFormat { get; set; } = "Today's reward: day {0} (claimed)";
        public override string DailyRewardAvailable { get; set; } = "Next reward available.";
        /// <summary>
        /// D2 pads integers to two digits, so (1, 5, 9) gives 'Next reward in: 01h 05m 09s'. The D
        /// specifier accepts only integral types; a double passed to it throws FormatException.
        /// </summary>
        public override string DailyRewardNextTimeFormat { get; set; } = "Next reward in: {0:D2}h {1:D2}m {2:D2}s";
        /// <summary>
        /// Four D2 values, the elapsed hours and minutes and then the target hours and minutes, so
        /// (0, 45, 2, 0) gives 'Time outside Safe Zone: 00h 45m / 02h 00m'.
        /// </summary>
        public override string DailyRewardOutsideSafeProgressFormat { get; set; } = "Time outside Safe Zone: {0:D2}h {1:D2}m / {2:D2}h {3:D2}m";
        public override string DailyRewardActiveHuntTitle { get; set; } = "Active Hunt";
        /// <summary>
        /// Same four-value D2 pattern as the safe-zone progress line.
        /// </summary>
        public override string DailyRewardActiveHuntProgressFormat { get; set; } = "Active combat: {0:D2}h {1:D2}m / {2:D2}h {3:D2}m";
        /// <summary>
        /// {0} is a leading label, {1} a value followed by a literal %, {2} a value followed by a
        /// literal m, and {3} trailing text. ('1h', 5, 60, 'Done') gives '1h  +5% EXP / 60m  Done',
        /// with the double spaces coming from the text.
        /// </summary>
        public override string DailyRewardActiveHuntMilestoneFormat { get; set; } = "{0}  +{1}% EXP / {2}m  {3}";
        public override string DailyRewardActiveHuntHint { get; set; } = "Only active hunting outside Safe Zone counts. Progress and bonus pause outside combat.";
        /// <summary>
        /// 1 gives 'Day: 1:'. The trailing colon is literal.
        /// </summary>
        public override string DailyRewardDayFormat { get; set; } = "Day: {0}:";
        public override string DailyRewardStatusLocked { get; set; } = "Locked";
        public override string DailyRewardStatusAvailable { get; set; } = "Available";
        public override string DailyRewardStatusClaimed { get; set; } = "Claimed";

        /// <summary>
        /// These are the anti-bot window texts.
        /// </summary>
        public override string AntiBotTitle { get; set; } = "AntiBot Verification";
        /// <summary>
        /// (1, 5) gives 'Time: 01:05'. 00 pads but does not cap, so 75 prints '75'.
        /// </summary>
        public override string AntiBotTimeFormat { get; set; } = "Time: {0:00}:{1:00}";
        public override string AntiBotHint { get; set; } = "Image code: click the digits, then Submit.";
        public override string AntiBotSubmit { get; set; } = "Submit";
        public override string AntiBotTimeUp { get; set; } = "Time is up.";
        public override string AntiBotNoResponse { get; set; } = "⛔ No response (timeout).";
        public override string AntiBotTestPassed { get; set; } = "Test passed.";
        public override string AntiBotTestFailed { get; set; } = "Test failed.";

        /// <summary>
        /// (1, 2, 3) gives 'Penalty Ends In: 01:02:03'.
        /// </summary>
        public override string JailPenaltyFormat { get; set; } = "Penalty Ends In: {0:00}:{1:00}:{2:00}";
        /// <summary>
        /// Most item tooltip lines take a single unformatted {0}; the slash pairs take the current
        /// value and then the maximum.
        /// </summary>
        public override string ItemTooltipRentalSkinFormat { get; set; } = "Rental skin: {0}";
        public override string ItemTooltipWeightFormat { get; set; } = "Weight: {0}";
        /// <summary>
        /// 12345 gives 'Amount: 12,345'.
        /// </summary>
        public override string ItemTooltipAmountFormat { get; set; } = "Amount: {0:#,##0}";
        /// <summary>
        /// (3, 10) gives 'Parts: 3/10.', with the period from the text.
        /// </summary>
        public override string ItemTooltipPartsFormat { get; set; } = "Parts: {0}/{1}.";
        public override string ItemTooltipCountFormat { get; set; } = "Count: {0}/{1}";
        public override string ItemTooltipPagesFormat { get; set; } = "Pages: {0}/{1}";
        public override string ItemTooltipQualityFormat { get; set; } = "Quality: {0}/{1}";
        public override string ItemTooltipPurityFormat { get; set; } = "Purity: {0}";
        public override string ItemTooltipOpenCountFormat { get; set; } = "Open Count: {0}/{1}";
        public override string ItemTooltipRerollCountFormat { get; set; } = "Reroll Count: {0}/{1}";
        public override string ItemTooltipAddsPrefix { get; set; } = "Adds: ";

        /// <summary>
        /// There is one requirement line per kind, each with one {0}.
        /// </summary>
        public override string ItemTooltipRequiredGenderFormat { get; set; } = "Required Gender: {0}";
        public override string ItemTooltipRequiredClassFormat { get; set; } = "Required Class: {0}";
        public override string ItemTooltipRequiredLevelFormat { get; set; } = "Required Level: {0}";
        public override string ItemTooltipMaxLevelFormat { get; set; } = "Max Level: {0}";
        public override string ItemTooltipRequiredACFormat { get; set; } = "Required AC: {0}";
        public override string ItemTooltipRequiredMRFormat { get; set; } = "Required MR: {0}";
        public override string ItemTooltipRequiredDCFormat { get; set; } = "Required DC: {0}";
        public override string ItemTooltipRequiredMCFormat { get; set; } = "Required MC: {0}";
        public override string ItemTooltipRequiredSCFormat { get; set; } = "Required SC: {0}";
        public override string ItemTooltipRequiredHealthFormat { get; set; } = "Required Health: {0}";
        public override string ItemTooltipRequiredManaFormat { get; set; } = "Required Mana: {0}";
        public override string ItemTooltipCompanionLevelFormat { get; set; } = "Companion Level: {0}";
        public override string ItemTooltipMaxCompanionLevelFormat { get; set; } = "Max Companion Level: {0}";
        public override string ItemTooltipRebirthLevelFormat { get; set; } = "Rebirth Level: {0}";
        public override string ItemTooltipRequiredRebirthFormat { get; set; } = "Required Rebirth: {0}";
        public override string ItemTooltipRequiredFamePointFormat { get; set; } = "Required Fame Point: {0}";
        public override string ItemTooltipUnknownTypeRequired { get; set; } = "Unknown Type Required";
        /// <summary>
        /// 1500 gives 'Sell Value: 1,500'.
        /// </summary>
        public override string ItemTooltipSellValueFormat { get; set; } = "Sell Value: {0:#,##0}";

        /// <summary>
        /// These restriction notices have no placeholders.
        /// </summary>
        public override string ItemTooltipCannotBeRepaired { get; set; } = "Cannot be repaired.";
        public override string ItemTooltipCannotBeSold { get; set; } = "Cannot be sold.";
        public override string ItemTooltipCannotBeStored { get; set; } = "Cannot be stored.";
        public override string ItemTooltipCannotBeTraded { get; set; } = "Cannot be traded.";
        public override string ItemTooltipCannotBeDropped { get; set; } = "Cannot be dropped.";
        public override string ItemTooltipCannotBeDroppedOnDeath { get; set; } = "Cannot be dropped on death.";
        public override string ItemTooltipBoundItem { get; set; } = "Bound Item.";
        public override string ItemTooltipDoesNotContainLevel4Pages { get; set; } = "Does not contain Level 4 Pages.";
        public override string ItemTooltipCannotRefineOrUpgrade { get; set; } = "Cannot be Refined or Upgraded.";
        public override string ItemTooltipContainsHighLevelPages { get; set; } = "Contains high level Pages.";

        /// <summary>
        /// A header followed by one entry per equipment slot. Each slot word is separate.
        /// </summary>
        public override string ItemTooltipCanBeUsedOn { get; set; } = "Can be used on:";
        public override string ItemTooltipUseOnWeapon { get; set; } = "Weapon";
        public override string ItemTooltipUseOnNecklace { get; set; } = "Necklace";
        public override string ItemTooltipUseOnBracelet { get; set; } = "Bracelet";
        public override string ItemTooltipUseOnRing { get; set; } = "Ring";
        public override string ItemTooltipUseOnArmour { get; set; } = "Armour";
        public override string ItemTooltipUseOnShield { get; set; } = "Shield";
        public override string ItemTooltipUseOnHelmet { get; set; } = "Helmet";
        public override string ItemTooltipUseOnBelt { get; set; } = "Belt";
        public override string ItemTooltipUseOnBoots { get; set; } = "Boots";
        public override string ItemTooltipUseOnAllItems { get; set; } = "All Items";
        /// <summary>
        /// CTRL and left click are fixed text.
        /// </summary>
        public override string ItemTooltipHoldCtrlCombine { get; set; } = "Hold CTRL and left click to combine with an item.";

        /// <summary>
        /// The timer lines place an already formatted {0} after 'in' or 'ready in'.
        /// </summary>
        public override string ItemTooltipCanSpecialRepair { get; set; } = "Can Special Repair";
        public override string ItemTooltipSpecialRepairInFormat { get; set; } = "Special Repair in {0}";
        public override string ItemTooltipExpiresInFormat { get; set; } = "Expires in {0}";
        public override string ItemTooltipRevivalReady { get; set; } = "Revival ready";
        public override string ItemTooltipRevivalReadyInFormat { get; set; } = "Revival ready in {0}";
        public override string ItemTooltipTeleportRingReady { get; set; } = "Teleport Ring: ready";
        public override string ItemTooltipTeleportRingReadyInFormat { get; set; } = "Teleport Ring ready in {0}";
        public override string ItemTooltipWeddingRing { get; set; } = "Wedding Ring.";
        public override string ItemTooltipCreatedByGameMaster { get; set; } = "Created by a Game Master.";

        /// <summary>
        /// 2500 gives 'Fragment Cost: 2,500 Gold'.
        /// </summary>
        public override string ItemTooltipFragmentCostFormat { get; set; } = "Fragment Cost: {0:#,##0} Gold";
        /// <summary>
        /// ('Fragment (II)', 3) gives 'Fragments: Fragment (II) x3', and a count of 1200 prints
        /// 'x1,200'.
        /// </summary>
        public override string ItemTooltipFragmentsFormat { get; set; } = "Fragments: {0} x{1:#,##0}";
        public override string ItemTooltipFragmentI { get; set; } = "Refine Fragment I";
        public override string ItemTooltipFragmentII { get; set; } = "Fragment (II)";
        public override string ItemTooltipResetAvailableInFormat { get; set; } = "Reset Available in {0}";
        /// <summary>
        /// Two lines. The unlock keys are fixed bracketed text.
        /// </summary>
        public override string ItemTooltipLockedHint { get; set; } = "Locked: Prevents accidentally selling or throwing away\n[Middle Mouse Button] or [Scroll Lock] to Unlock.";
        /// <summary>
        /// (50, 100) gives 'Durability: 50/100'.
        /// </summary>
        public override string ItemTooltipDurabilityFormat { get; set; } = "Durability: {0}/{1}";
        public override string ItemTooltipYourItemStats { get; set; } = "Your item stats:";

        /// <summary>
        /// The disconnect message puts the reason in {0} on the second line. The ConnectionReason
        /// entries below are ready-made reason texts.
        /// </summary>
        public override string ConnectionDisconnectedCaption { get; set; } = "Disconnected";
        public override string ConnectionDisconnectedMessage { get; set; } = "Disconnected from server\nReason: {0}";

        public override string ConnectionReasonConnectionTimedOut { get; set; } = "Connection timed out.";
        public override string ConnectionReasonWrongVersion { get; set; } = "Wrong Version.";
        public override string ConnectionReasonUnknown { get; set; } = "Unknown";
        public override string ConnectionReasonServerShuttingDown { get; set; } = "Server shutting down.";
        public override string ConnectionReasonAnotherUser { get; set; } = "Another user logged onto your account.";
        public override string ConnectionReasonAnotherUserAdmin { get; set; } = "An admin logged onto your account.";
        public override string ConnectionReasonBanned { get; set; } = "You have been banned.";
        public override string ConnectionReasonKicked { get; set; } = "You have been kicked.";
        public override string ConnectionReasonServerCrashed { get; set; } = "Server crashed.";
        /// <summary>
        /// Only the hours are grouped, so (1234, 5, 6) gives '1,234 Hours, 5 Minutes, 6 Seconds'.
        /// The unit words stay plural.
        /// </summary>
        public override string ConnectionDurationFormat { get; set; } = "{0:#,##0} Hours, {1} Minutes, {2} Seconds";
        /// <summary>
        /// The reason {0}, expiry {1} and duration {2} each go on their own line after a blank
        /// line. {1} has no specifier, so a DateTime prints in the culture's default general
        /// format.
        /// </summary>
        public override string ConnectionAccountBannedMessage { get; set; } = "This account is banned.\n\nReason: {0}\nExpiry Date: {1}\nDuration: {2}";

        /// <summary>
        /// These are the account creation results. Each is a whole message with no arguments.
        /// </summary>
        public override string AccountCreationCaption { get; set; } = "Account Creation";
        public override string AccountCreationDisabled { get; set; } = "Account creation is currently disabled.";
        public override string AccountCreationBadEMail { get; set; } = "E-Mail address is not acceptable.";
        public override string AccountCreationBadPassword { get; set; } = "Password is not acceptable.";
        public override string AccountCreationBadRealName { get; set; } = "Real Name is not acceptable.";
        public override string AccountCreationAlreadyExists { get; set; } = "E-Mail address already in use.";
        public override string AccountCreationBadReferral { get; set; } = "Referral's E-Mail address is not acceptable.";
        public override string AccountCreationReferralNotFound { get; set; } = "Referral's E-Mail address was not found.";
        public override string AccountCreationReferralNotActivated { get; set; } = "Referral's E-Mail address has not been activated.";
        /// <summary>
        /// Two lines joined by \n.
        /// </summary>
        public override string AccountCreationSuccess { get; set; } = "Your account was created successfully.\nPlease follow the instructions sent to your E-Mail to activate.";
        public override string AccountCreationIPLimitReached { get; set; } = "The maximum number of accounts that can be created from this IP address has been reached.";
        public override string AccountCreationBlockedVPN { get; set; } = "Account creation is blocked when using VPN/Proxy.\nDisable VPN/Proxy and try again.";

        /// <summary>
        /// These are the change-password results.
        /// </summary>
        public override string ChangePasswordCaption { get; set; } = "Change Password";
        public override string ChangePasswordDisabled { get; set; } = "Change Password is currently disabled.";
        public override string ChangePasswordBadEMail { get; set; } = "E-Mail is not acceptable.";
        public override string ChangePasswordBadCurrentPassword { get; set; } = "Current Password is not acceptable.";
        public override string ChangePasswordBadNewPassword { get; set; } = "New Password is not acceptable.";
        public override string ChangePasswordAccountNotFound { get; set; } = "Account does not exist.";
        public override string ChangePasswordIncorrectPassword { get; set; } = "Incorrect Password.";
        public override string ChangePasswordSuccess { get; set; } = "Password changed successfully.";

        /// <summary>
        /// These are the password reset results.
        /// </summary>
        public override string PasswordResetCaption { get; set; } = "Reset Password";
        public override string PasswordResetDisabled { get; set; } = "Password Reset is currently disabled.";
        public override string PasswordResetBadEMail { get; set; } = "E-Mail is not acceptable.";
        public override string PasswordResetAccountNotFound { get; set; } = "Account does not exist.";
        /// <summary>
        /// {0} is the next time and {1} the remaining duration, on separate lines. The update
        /// variant differs only in saying 'possible' where this one says 'available'.
        /// </summary>
        public override string PasswordResetDelayMessage { get; set; } = "You cannot request another password reset so soon.\nNext available reset: {0}\nDuration: {1}";
        public override string PasswordResetDelayUpdateMessage { get; set; } = "You cannot request another password reset so soon.\nNext possible reset: {0}\nDuration: {1}";
        public override string PasswordResetRequestSuccess { get; set; } = "Password reset request success.\nPlease check your E-Mail for further instructions.";
        public override string PasswordResetManualDisabled { get; set; } = "Manual password reset is currently disabled.";
        public override string PasswordResetBadNewPassword { get; set; } = "New Password is not acceptable.";
        public override string PasswordResetAccountCouldNotBeFound { get; set; } = "Account could not be found.";
        public override string PasswordResetPasswordChanged { get; set; } = "Password changed successfully.";

        /// <summary>
        /// These are the activation results.
        /// </summary>
        public override string ActivationCaption { get; set; } = "Activation";
        public override string ActivationDisabled { get; set; } = "Manual Activation is currently disabled.";
        public override string ActivationAccountNotFound { get; set; } = "Account could not be found.";
        public override string ActivationSuccess { get; set; } = "Your account has been activated successfully.";

        /// <summary>
        /// The activation key request results follow the same two-line delay pattern as password
        /// reset.
        /// </summary>
        public override string RequestActivationKeyCaption { get; set; } = "Request Activation Key";
        public override string RequestActivationKeyDisabled { get; set; } = "Activation key request is currently disabled.";
        public override string RequestActivationKeyBadEMail { get; set; } = "E-Mail is not acceptable.";
        public override string RequestActivationKeyAccountNotFound { get; set; } = "Account does not exist.";
        public override string RequestActivationKeyAlreadyActivated { get; set; } = "Account is already activated.";
        public override string RequestActivationKeyDelayMessage { get; set; } = "Cannot request another activation e-mail so soon.\nNext available request: {0}\nDuration: {1}";
        public override string RequestActivationKeyDelayUpdateMessage { get; set; } = "Cannot request another activation e-mail so soon.\nNext possible request: {0}\nDuration: {1}";
        public override string RequestActivationKeySuccess { get; set; } = "Activation e-mail request was successful.\nPlease check your E-Mail for further instructions.";

        /// <summary>
        /// These are the login results.
        /// </summary>
        public override string LoginCaption { get; set; } = "Log In";
        public override string LoginDisabled { get; set; } = "Logging in is currently disabled.";
        public override string LoginBadEMail { get; set; } = "Username is not acceptable.";
        public override string LoginBadPassword { get; set; } = "Current Password is not acceptable.";
        public override string LoginAccountNotFound { get; set; } = "Account does not exist.";
        public override string LoginWrongPassword { get; set; } = "Incorrect Password.";
        public override string LoginAlreadyLoggedIn { get; set; } = "Account is currently in use, please try again later.";
        public override string LoginAlreadyLoggedInPassword { get; set; } = "Account is currently in use.\nNew Password has been sent to the E-Mail Address.";
        public override string LoginAlreadyLoggedInAdmin { get; set; } = "Account is currently in use by an admin.";
        /// <summary>
        /// {0} is the wait, inserted before the final period, so '5 minutes' gives 'Try again in 5
        /// minutes.'
        /// </summary>
        public override string LoginRateLimited { get; set; } = "Too many failed login attempts. Try again in {0}.";
        public override string LoginTooManyAccountsFromIP { get; set; } = "The maximum number of active accounts from this IP has been reached.";

        public override string LoginMessageCaption { get; set; } = "Login Message";

        /// <summary>
        /// These are the character creation results. Several texts carry an 'Error:' prefix.
        /// </summary>
        public override string CharacterCreationCaption { get; set; } = "Character Creation";
        public override string CharacterCreationDisabled { get; set; } = "Character creation is currently disabled.";
        public override string CharacterCreationBadName { get; set; } = "Character Name is not acceptable.";
        public override string CharacterCreationBadHairType { get; set; } = "Error: Invalid Hair Type.";
        public override string CharacterCreationBadHairColour { get; set; } = "Error: Invalid Hair Colour.";
        public override string CharacterCreationBadArmourColour { get; set; } = "Error: Invalid Armour Colour.";
        public override string CharacterCreationBadGender { get; set; } = "Error: Invalid gender selected.";
        public override string CharacterCreationBadClass { get; set; } = "Error: Invalid class selected.";
        public override string CharacterCreationClassDisabled { get; set; } = "The selected class is currently not available.";
        public override string CharacterCreationMaxCharacters { get; set; } = "Character limit already reached.";
        public override string CharacterCreationAlreadyExists { get; set; } = "Character already exists.";
        public override string CharacterCreationSuccess { get; set; } = "Character has been created.";

        /// <summary>
        /// These are the deletion results and the two confirmation stages.
        /// </summary>
        public override string DeleteCharacterCaption { get; set; } = "Delete Character";
        public override string DeleteCharacterDisabled { get; set; } = "Character deletion is currently disabled.";
        public override string DeleteCharacterAlreadyDeleted { get; set; } = "Character has already been deleted.";
        public override string DeleteCharacterNotFound { get; set; } = "Character was not found.";
        public override string DeleteCharacterSuccess { get; set; } = "Character has been deleted.";
        /// <summary>
        /// {0} is the character name and {1:0.0} the seconds with one decimal. ('Hero', 4.27) gives
        /// a first line naming Hero and then 'Please wait 4.3 seconds before confirming.' The ready
        /// variant drops the wait line.
        /// </summary>
        public override string DeleteCharacterConfirmWait { get; set; } = "Are you sure you want to delete the character {0}\nPlease wait {1:0.0} seconds before confirming.";
        public override string DeleteCharacterConfirmReady { get; set; } = "Are you sure you want to delete the character {0}.";

        /// <summary>
        /// These are the start-game results.
        /// </summary>
        public override string StartGameCaption { get; set; } = "Start Game";
        public override string StartGameDisabled { get; set; } = "Starting the game is currently disabled.";
        public override string StartGameDeletedCharacter { get; set; } = "You cannot start the game on a deleted character.";
        /// <summary>
        /// {0} is the duration, on the second line.
        /// </summary>
        public override string StartGameDelayed { get; set; } = "This character has recently logged out, please wait.\nDuration: {0}";
        public override string StartGameUnableToSpawn { get; set; } = "Unable to start the game, failed to spawn character.";
        public override string StartGameCharacterNotFound { get; set; } = "Unable to start the game, character not found.";

        /// <summary>
        /// These are the invitation captions and messages. Each message takes the inviter's name in
        /// {0}.
        /// </summary>
        public override string GroupInvitationCaption { get; set; } = "Group Invitation";
        public override string GroupInvitationMessage { get; set; } = "Do you want to group with {0}?";
        public override string MasterInvitationCaption { get; set; } = "Master Invitation";
        public override string MasterInvitationMessage { get; set; } = "Do you want to become a student of {0}?";
        public override string TradeRequestCaption { get; set; } = "Trade Request";
        public override string TradeRequestMessage { get; set; } = "{0} wishes to trade with you. Do you want to accept?";
        public override string GuildInvitationCaption { get; set; } = "Guild Invitation";
        /// <summary>
        /// {0} is the inviter and {1} the guild, so ('PlayerA', 'Eagles') gives 'PlayerA has
        /// invited you to the guild Eagles', then 'Do you want to join the guild?' on a new line.
        /// </summary>
        public override string GuildInvitationMessage { get; set; } = "{0} has invited you to the guild {1}\nDo you want to join the guild?";
        public override string MarriageProposalCaption { get; set; } = "Marriage Proposal";
        public override string MarriageProposalMessage { get; set; } = "{0} proposed to you.\nDo you want to marry them?";

        public override string SelectNewCharacterLocation { get; set; } = "New Character";

        /// <summary>
        /// Opens the Client compatibility group, and the attribute attaches only to
        /// CommonControlConfigWindowUITabLabel. Several entries here hold texts that closely match
        /// earlier properties, differing in details such as trailing colons.
        /// </summary>
        [ConfigSection("Client compatibility")]
        public override string CommonControlConfigWindowUITabLabel { get; set; } = "UI";
        /// <summary>
        /// These are the config window section headings. The three 'Settings' entries are separate
        /// properties.
        /// </summary>
        public override string CommonControlConfigWindowGraphicsSectionDisplayLabel { get; set; } = "Display";
        public override string CommonControlConfigWindowGraphicsSectionUsabilityLabel { get; set; } = "Usability";
        public override string CommonControlConfigWindowGraphicsSectionEffectsLabel { get; set; } = "Effects";
        public override string CommonControlConfigWindowSoundsSectionOptionsLabel { get; set; } = "Options";
        public override string CommonControlConfigWindowSoundsSectionVolumeLabel { get; set; } = "Volume";
        public override string CommonControlConfigWindowGameSectionSettingsLabel { get; set; } = "Settings";
        public override string CommonControlConfigWindowNetworkSectionSettingsLabel { get; set; } = "Settings";
        public override string CommonControlConfigWindowUISectionSettingsLabel { get; set; } = "Settings";
        public override string CommonControlConfigWindowUISectionColoursLabel { get; set; } = "Chat Colours";
        public override string CommonControlConfigWindowUISectionTargetColoursLabel { get; set; } = "Outline Colours";
        public override string CommonControlConfigWindowGraphicsTabBorderlessLabel { get; set; } = "Borderless";
        public override string CommonControlConfigWindowGraphicsTabDefaultMonitorLabel { get; set; } = "Monitor";
        public override string CommonControlConfigWindowGraphicsTabRenderingPipelineLabel { get; set; } = "Render Mode";
        /// <summary>
        /// The gold counterpart of BuySellNeedCurrency, with one argument: the item in quotes.
        /// </summary>
        public override string BuySellNeedGold { get; set; } = "You do not have enough gold to buy a '{0}'.";
        public override string CommonControlConfigWindowGameTabLogChatLabel { get; set; } = "Log Chat:";
        public override string CommonControlConfigWindowGameTabDrawEffectsLabel { get; set; } = "Draw Effects:";
        public override string CommonControlConfigWindowGameTabDrawWeatherLabel { get; set; } = "Draw Weather:";
        public override string CommonControlConfigWindowGameTabKeyBindButtonLabel { get; set; } = "Key Binds";
        /// <summary>
        /// These are the market place search tab labels.
        /// </summary>
        public override string MarketPlaceDialogTitle { get; set; } = "Market Place";
        public override string MarketPlaceDialogSearchTabLabel { get; set; } = "Search";
        public override string MarketPlaceDialogSearchTabNameLabel { get; set; } = "Name:";
        public override string MarketPlaceDialogSearchTabItemLabel { get; set; } = "Item:";
        public override string MarketPlaceDialogSearchTabSortLabel { get; set; } = "Sort:";
        public override string MarketPlaceDialogSearchTabSearchButtonLabel { get; set; } = "Search";
        public override string MarketPlaceDialogSearchTabClearButtonLabel { get; set; } = "Clear";
        /// <summary>
        /// The sale history labels appear twice, once for search and once for consign step 1, with
        /// identical texts.
        /// </summary>
        public override string MarketPlaceDialogSearchTabSaleHistoryLabel { get; set; } = "Sale History";
        public override string MarketPlaceDialogSearchTabSaleHistoryNumberSoldLabel { get; set; } = "Number Sold:";
        public override string MarketPlaceDialogSearchTabSaleHistoryLastPriceLabel { get; set; } = "Last Price:";
        public override string MarketPlaceDialogSearchTabSaleHistoryAvgPriceLabel { get; set; } = "Avg. Price:";
        public override string MarketPlaceDialogSearchTabMessageLabel { get; set; } = "Message";
        public override string MarketPlaceDialogSearchTabBuyingLabel { get; set; } = "Buying";
        public override string MarketPlaceDialogSearchTabBuyingCountLabel { get; set; } = "Count:";
        public override string MarketPlaceDialogSearchTabBuyingPriceLabel { get; set; } = "Price:";
        public override string MarketPlaceDialogSearchTabBuyingTotalLabel { get; set; } = "Total:";
        public override string MarketPlaceDialogSearchTabBuyingGuildLabel { get; set; } = "Use Guild Funds:";
        public override string MarketPlaceDialogSearchTabBuyingBuyButtonLabel { get; set; } = "Buy";
        public override string MarketPlaceDialogConsignTabLabel { get; set; } = "Consign";
        /// <summary>
        /// Consign steps 1 to 4. Only step 3 has a descriptive suffix.
        /// </summary>
        public override string MarketPlaceDialogConsignTabStep1Label { get; set; } = "Step 1";
        public override string MarketPlaceDialogConsignTabStep1SelectItemLabel { get; set; } = "Select Item:";
        public override string MarketPlaceDialogConsignTabStep1SaleHistoryLabel { get; set; } = "Sale History";
        public override string MarketPlaceDialogConsignTabStep1NumberSoldLabel { get; set; } = "Number Sold:";
        public override string MarketPlaceDialogConsignTabStep1LastPriceLabel { get; set; } = "Last Price:";
        public override string MarketPlaceDialogConsignTabStep1AvgPriceLabel { get; set; } = "Avg. Price:";
        public override string MarketPlaceDialogConsignTabStep2Label { get; set; } = "Step 2";
        public override string MarketPlaceDialogConsignTabStep2PriceLabel { get; set; } = "Price";
        public override string MarketPlaceDialogConsignTabStep3Label { get; set; } = "Step 3 - Message";
        public override string MarketPlaceDialogConsignTabStep4Label { get; set; } = "Step 4";
        public override string MarketPlaceDialogConsignTabStep4ConsignCostLabel { get; set; } = "Consign Cost:";
        public override string MarketPlaceDialogConsignTabStep4ConsignGuildLabel { get; set; } = "Use Guild Funds:";
        public override string MarketPlaceDialogConsignTabStep4ConsignButtonLabel { get; set; } = "Consign";
        public override string MarketPlaceDialogConsignTabSearchingLabel { get; set; } = "Searching...";
        public override string MarketPlaceDialogConsignTabCancelListingCaption { get; set; } = "Cancel Listing";
        /// <summary>
        /// These are the game store tab labels.
        /// </summary>
        public override string MarketPlaceDialogGameStoreTabLabel { get; set; } = "Game Store";
        public override string MarketPlaceDialogGameStoreTabNameLabel { get; set; } = "Name";
        public override string MarketPlaceDialogGameStoreTabItemLabel { get; set; } = "Item";
        public override string MarketPlaceDialogGameStoreTabSortLabel { get; set; } = "Sort";
        public override string MarketPlaceDialogGameStoreTabSearchButtonLabel { get; set; } = "Search";
        public override string MarketPlaceDialogGameStoreTabClearButtonLabel { get; set; } = "Clear";
        public override string MarketPlaceDialogGameStoreTabHuntGoldLabel { get; set; } = "Hunt Gold";
        public override string MarketPlaceDialogGameStoreTabHuntGoldAmountLabel { get; set; } = "Amount:";
        public override string MarketPlaceDialogGameStoreTabGameGoldLabel { get; set; } = "Game Gold";
        public override string MarketPlaceDialogGameStoreTabGameGoldAmountLabel { get; set; } = "Amount:";
        public override string MarketPlaceDialogGameStoreTabGameGoldRechargeButtonLabel { get; set; } = "Buy Game Gold";
        /// <summary>
        /// The same two-line text as GameStoreDialogRechargeConfirmMessage.
        /// </summary>
        public override string MarketPlaceDialogGameStoreTabGameGoldRechargeButtonConfirmMessage { get; set; } = "You're about to navigate to a page that could minimize your game,\nDo you want to continue?";
        public override string MarketPlaceDialogGameStoreTabGameGoldRechargeButtonConfirmCaption { get; set; } = "Buy Game Gold";
        public override string MarketPlaceDialogGameStoreTabBuyingLabel { get; set; } = "Buying";
        public override string MarketPlaceDialogGameStoreTabBuyingCountLabel { get; set; } = "Count:";
        /// <summary>
        /// 'G. Gold:' matches MarketPlaceDialogGameStoreTabBuyingGameGoldPriceLabel.
        /// </summary>
        public override string MarketPlaceDialogGameStoreTabBuyingPriceLabel { get; set; } = "G. Gold:";
        public override string MarketPlaceDialogGameStoreTabBuyingTotalLabel { get; set; } = "Total:";
        public override string MarketPlaceDialogGameStoreTabBuyingUseHuntGoldLabel { get; set; } = "Use Hunt Gold:";
        public override string MarketPlaceDialogGameStoreTabBuyingBuyButtonLabel { get; set; } = "Buy";
        /// <summary>
        /// Colon-free versions of the Game tab particle and helmet labels.
        /// </summary>
        public override string CommonControlConfigWindowGraphicsTabDrawParticlesLabel { get; set; } = "Draw Particles";
        public override string CommonControlConfigWindowGraphicsTabDisplayHelmetLabel { get; set; } = "Display Helmet";
        /// <summary>
        /// These are the UI tab labels.
        /// </summary>
        public override string CommonControlConfigWindowUITabUIScaleLabel { get; set; } = "UI Scale:";
        public override string CommonControlConfigWindowUITabHideChatBarLabel { get; set; } = "Hide Chat Bar";
        public override string CommonControlConfigWindowUITabEscapeCloseAllLabel { get; set; } = "Escape Close All";
        public override string CommonControlConfigWindowUITabShiftOpenChatLabel { get; set; } = "Shift+1 Open Chat";
        public override string CommonControlConfigWindowUITabShiftOpenChatHint { get; set; } = "If turned on, Pressing Shift + 1 will open chat, if this is off you will use Quick Slot 1";
        /// <summary>
        /// These are the socket window titles and start buttons.
        /// </summary>
        public override string SocketDialogTitle { get; set; } = "Pierce Item";
        public override string SocketDialogStartButtonLabel { get; set; } = "Start";
        public override string SocketCombineDialogTitle { get; set; } = "Combine Gems";
        public override string SocketCombineDialogStartButtonLabel { get; set; } = "Start";
    }
}
