// Stands in for the game's server: the one player it keeps, in memory only (account, profile, inventory,
// saved progression and tracking, messages, claims and purchases), for the life of the process.
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.GameServer
{
    /// <summary>
    /// The server's record of its player. The listener changes it while holding SyncRoot; a test reading
    /// it while the game runs takes SyncRoot too.
    /// </summary>
    public class PlayerState
    {
        private readonly object _syncRoot = new object();
        private int _nextItemNumber = 1;
        private long _nextMessageId = 1;

        public PlayerState()
        {
            GuestIdentifiers = new Dictionary<string, string>();
            Wallet = new Wallet();
            Characters = new List<CharacterItem>();
            Gear = new List<GearItem>();
            XpPacks = new List<XpPackItem>();
            DailyBountyCompletionTimestamps = new Dictionary<string, double>();
            EncounterCompletions = new Dictionary<string, EncounterCompletion>();
            ClaimedRewardIds = new HashSet<string>();
            NextFreeLootTimes = new Dictionary<string, double>();
            PurchasedIapIds = new List<string>();
            RedeemedReceipts = new HashSet<string>();
            Messages = new List<Message>();
            SentMessages = new List<Message>();
            Events = new Events();
            EventDefinitions = new Dictionary<string, Event>();
            RegisteredMatches = new Dictionary<string, List<Match>>();
            Leaderboards = new Dictionary<string, Leaderboard>();
            Friends = new List<Friend>();
            EncounterCrewIds = new List<string>();
            EncounterDeadCharacterIds = new List<string>();
        }

        public object SyncRoot
        {
            get { return _syncRoot; }
        }

        #region Account

        /// <summary>
        /// Null until the first /player/init.
        /// </summary>
        public ServerAccount Account { get; set; }

        /// <summary>
        /// The hashed device id the account was made or last signed in from.
        /// </summary>
        public string DeviceIdentifier { get; set; }

        /// <summary>
        /// The Facebook token the account is linked with; null for a guest.
        /// </summary>
        public string FacebookToken { get; set; }

        /// <summary>
        /// Guest ids handed out, by hashed device id, so a device asking again gets the same one.
        /// </summary>
        public Dictionary<string, string> GuestIdentifiers { get; private set; }

        #endregion

        #region Profile

        public Wallet Wallet { get; private set; }

        /// <summary>
        /// Day of the daily reward streak last claimed (1 on its first day); 0 before any claim.
        /// </summary>
        public int DailyRewardIndex { get; set; }

        /// <summary>
        /// Server date (milliseconds since the epoch) of the last daily reward claim; 0 before any.
        /// </summary>
        public double DailyRewardLastClaimed { get; set; }

        /// <summary>
        /// Server date of each daily bounty's last claim, by bounty id.
        /// </summary>
        public Dictionary<string, double> DailyBountyCompletionTimestamps { get; private set; }

        /// <summary>
        /// Each encounter won (ended with a rating above 0), by encounter id.
        /// </summary>
        public Dictionary<string, EncounterCompletion> EncounterCompletions { get; private set; }

        /// <summary>
        /// Server date (milliseconds since the epoch) the wallet's energy last changed.
        /// </summary>
        public double EnergyLastUpdated { get; set; }

        /// <summary>
        /// The wallet's energy as of EnergyLastUpdated.
        /// </summary>
        public int EnergyAtLastUpdate { get; set; }

        #endregion

        #region Inventory

        /// <summary>
        /// Owned characters and, locked, those the player only holds shards of. Each carries its server
        /// record (IServerSyncable.ServerItem).
        /// </summary>
        public List<CharacterItem> Characters { get; private set; }

        /// <summary>
        /// Gear stacks, one per weapon type and rarity.
        /// </summary>
        public List<GearItem> Gear { get; private set; }

        public List<XpPackItem> XpPacks { get; private set; }

        #endregion

        #region Saved by the game

        /// <summary>
        /// The progression the game last saved (PUT /player/progression); null before the first save.
        /// </summary>
        public PlayerProgressionItem Progression { get; set; }

        /// <summary>
        /// The tracking the game last saved (PUT /player/tracking); null before the first save.
        /// </summary>
        public PlayerTrackingItem Tracking { get; set; }

        /// <summary>
        /// The player's rank from the saved progression; 1 before one is saved.
        /// </summary>
        public int Rank
        {
            get { return Progression == null || Progression.Rank < 1 ? 1 : Progression.Rank; }
        }

        #endregion

        #region Claims and purchases

        /// <summary>
        /// Reward templates claimed through /reward/request; each is granted once.
        /// </summary>
        public HashSet<string> ClaimedRewardIds { get; private set; }

        /// <summary>
        /// Server date from which each loot pack's special option is free again, by pack id; a pack
        /// missing here is free now.
        /// </summary>
        public Dictionary<string, double> NextFreeLootTimes { get; private set; }

        /// <summary>
        /// In-app items whose payment was validated, in order.
        /// </summary>
        public List<string> PurchasedIapIds { get; private set; }

        /// <summary>
        /// Store tokens and receipts already turned into goods; each is honoured once.
        /// </summary>
        public HashSet<string> RedeemedReceipts { get; private set; }

        /// <summary>
        /// The subscription bought last, while it has days left; null otherwise.
        /// </summary>
        public SubscriptionState Subscription { get; set; }

        #endregion

        #region Encounter

        /// <summary>
        /// The encounter being fought (started and not yet ended); null when none is.
        /// </summary>
        public string CurrentEncounterId { get; set; }

        /// <summary>
        /// Server ids of the characters the running encounter started with.
        /// </summary>
        public List<string> EncounterCrewIds { get; private set; }

        /// <summary>
        /// Server ids of the crew's characters fallen in the running encounter, in order.
        /// </summary>
        public List<string> EncounterDeadCharacterIds { get; private set; }

        #endregion

        #region Messages, events, multiplayer, friends

        /// <summary>
        /// The player's inbox, oldest first.
        /// </summary>
        public List<Message> Messages { get; private set; }

        /// <summary>
        /// Messages the player sent (there is no other player to deliver them to).
        /// </summary>
        public List<Message> SentMessages { get; private set; }

        /// <summary>
        /// The running events /events answers: a new player's are the game data's (ServerContext.StartNewPlayer).
        /// </summary>
        public Events Events { get; set; }

        /// <summary>
        /// Event templates /events/{id} answers, by id; empty unless a test adds some.
        /// </summary>
        public Dictionary<string, Event> EventDefinitions { get; private set; }

        /// <summary>
        /// The teams registered for each multiplayer event, by event definition id.
        /// </summary>
        public Dictionary<string, List<Match>> RegisteredMatches { get; private set; }

        /// <summary>
        /// The leaderboard of each multiplayer event, by event definition id; empty unless a test adds one.
        /// </summary>
        public Dictionary<string, Leaderboard> Leaderboards { get; private set; }

        /// <summary>
        /// The player's friends; empty unless a test adds some.
        /// </summary>
        public List<Friend> Friends { get; private set; }

        #endregion

        /// <summary>
        /// A new server record for an inventory item.
        /// </summary>
        public ServerItem NewServerItem()
        {
            return new ServerItem { Id = string.Format("item-{0}", _nextItemNumber++) };
        }

        public long NewMessageId()
        {
            return _nextMessageId++;
        }

        /// <summary>
        /// Adds a message to the inbox, with a new id and the given reception date.
        /// </summary>
        public Message Deliver(Message message, DateTime now)
        {
            message.Id = NewMessageId();
            if (message.ReceptionDateIso == null)
            {
                message.ReceptionDateIso = ServerClock.ToIso(now);
            }
            Messages.Add(message);
            return message;
        }

        public CharacterItem FindCharacter(string serverItemId)
        {
            return Characters.FirstOrDefault(item => ServerIdOf(item) == serverItemId);
        }

        public CharacterItem FindCharacterByStaticId(string staticId)
        {
            return Characters.FirstOrDefault(item => item.StaticId == staticId);
        }

        public GearItem FindGear(string serverItemId)
        {
            return Gear.FirstOrDefault(item => ServerIdOf(item) == serverItemId);
        }

        public GearItem FindGearStack(string weaponTypeId, RarityLevel rarity)
        {
            return Gear.FirstOrDefault(item => item.WeaponTypeId == weaponTypeId && item.Rarity == rarity);
        }

        public XpPackItem FindXpPack(string staticId)
        {
            return XpPacks.FirstOrDefault(item => item.StaticId == staticId);
        }

        /// <summary>
        /// Adds units to the stack of that weapon type and rarity, making the stack when there is none.
        /// </summary>
        public GearItem AddGear(string weaponTypeId, RarityLevel rarity, int quantity)
        {
            GearItem stack = FindGearStack(weaponTypeId, rarity);
            if (stack == null)
            {
                stack = new GearItem { WeaponTypeId = weaponTypeId, Rarity = rarity, Quantity = 0 };
                ((IServerSyncable)stack).ServerItem = NewServerItem();
                Gear.Add(stack);
            }

            stack.Quantity += quantity;
            return stack;
        }

        /// <summary>
        /// Takes units from the stack; a stack left empty leaves the inventory.
        /// </summary>
        public void RemoveGear(GearItem stack, int quantity)
        {
            stack.Quantity -= quantity;
            if (stack.Quantity <= 0)
            {
                Gear.Remove(stack);
            }
        }

        public XpPackItem AddXpPacks(string staticId, int quantity)
        {
            XpPackItem packs = FindXpPack(staticId);
            if (packs == null)
            {
                packs = new XpPackItem { StaticId = staticId, Quantity = 0 };
                ((IServerSyncable)packs).ServerItem = NewServerItem();
                XpPacks.Add(packs);
            }

            packs.Quantity += quantity;
            return packs;
        }

        public void RemoveXpPacks(XpPackItem packs, int quantity)
        {
            packs.Quantity -= quantity;
            if (packs.Quantity <= 0)
            {
                XpPacks.Remove(packs);
            }
        }

        /// <summary>
        /// Empties everything the player owns and has done, keeping the account and the device's ids
        /// (the QA reset). The next sign-in counts as a new player's.
        /// </summary>
        public void ResetPlayer(Currency startingCurrency)
        {
            Wallet = Wallet.From(startingCurrency);
            DailyRewardIndex = 0;
            DailyRewardLastClaimed = 0;
            DailyBountyCompletionTimestamps.Clear();
            EncounterCompletions.Clear();
            Characters.Clear();
            Gear.Clear();
            XpPacks.Clear();
            Progression = null;
            Tracking = null;
            ClaimedRewardIds.Clear();
            NextFreeLootTimes.Clear();
            PurchasedIapIds.Clear();
            Subscription = null;
            Messages.Clear();
            SentMessages.Clear();
            RegisteredMatches.Clear();
            Leaderboards.Clear();
            CurrentEncounterId = null;
            EncounterCrewIds.Clear();
            EncounterDeadCharacterIds.Clear();
            if (Account != null)
            {
                Account.Is_new = true;
            }
        }

        public static string ServerIdOf(IServerSyncable item)
        {
            ServerItem serverItem = item == null ? null : item.ServerItem;
            return serverItem == null ? null : serverItem.Id;
        }
    }
}
