// Stands in for the game's server: version check, server time, sign-in (guest id, /player/init, Facebook
// link), the QA reset and the game's saves (progression, tracking, inventory).
using System;
using System.Linq;
using System.Text;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.GameServer
{
    public class AccountEndpoints
    {
        public const string GuestType = "guest";
        public const string FacebookType = "facebook";
        public const int PlayerAccountId = 1;

        private readonly ServerContext _context;

        public AccountEndpoints(ServerContext context)
        {
            _context = context;
        }

        public void Register(Router router)
        {
            router.Add("GET", "/version/{version}/platform/{platform}", false, CheckVersion);
            router.Add("GET", "/time", true, GetTime);
            router.Add("GET", "/killswitch", true, GetKillSwitch);
            router.Add("POST", "/player/identifier", false, DetermineGuestIdentifier);
            router.Add("POST", "/player/init", false, Init);
            router.Add("POST", "/player/exists", true, Exists);
            router.Add("PUT", "/player/migrate", true, Migrate);
            router.Add("DELETE", "/qa/reset", true, Reset);
            router.Add("PUT", "/player/progression", true, SaveProgression);
            router.Add("PUT", "/player/tracking", true, SaveTracking);
            router.Add("PUT", "/player/inventory", true, UpdateInventory);
        }

        private ServerResponse CheckVersion(ServerRequest request)
        {
            var check = _context.Settings.MandatoryUpdate;
            bool mandatory = check != null && check(request.RouteValues["version"], request.RouteValues["platform"]);
            return ServerResponse.Ok(new VersionResponse { Mandatory_update = mandatory });
        }

        private ServerResponse GetTime(ServerRequest request)
        {
            return ServerResponse.Ok(new ServiceResponseServerTimeISO { DateISO = ServerClock.ToIso(_context.Clock.Now) });
        }

        /// <summary>
        /// Whether the services are up (the game buys nothing while they are down): always up here.
        /// </summary>
        private ServerResponse GetKillSwitch(ServerRequest request)
        {
            return ServerResponse.Ok(new ServiceResponseKillSwitch { Enabled = true });
        }

        /// <summary>
        /// The guest id of the (hashed) device: the one handed out before, else a new one.
        /// </summary>
        private ServerResponse DetermineGuestIdentifier(ServerRequest request)
        {
            ServiceRequestDetermineGuestIdentifier message;
            if (!request.TryDecode(out message) || string.IsNullOrEmpty(message.Device_identifier))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            var guestIdentifiers = _context.State.GuestIdentifiers;
            string guestId;
            if (!guestIdentifiers.TryGetValue(message.Device_identifier, out guestId))
            {
                guestId = "guest-" + NewSecret(16);
                guestIdentifiers[message.Device_identifier] = guestId;
            }

            return ServerResponse.Ok(new ServiceResponseDetermineGuestIdentifier { Guest_identifier = guestId });
        }

        /// <summary>
        /// Signs the one player in, making its account on the first call (a guest's under the given id,
        /// or a Facebook one when a Facebook token comes; a token also links the account). Every sign-in
        /// hands out a new session token, so an older one is refused from then on. Is_new is true on the
        /// first sign-in of a new (or reset) player only.
        /// </summary>
        private ServerResponse Init(ServerRequest request)
        {
            ServiceRequestInit message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            bool withFacebook = !string.IsNullOrEmpty(message.Facebook_token);
            if (!withFacebook && string.IsNullOrEmpty(message.Identifier))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            PlayerState state = _context.State;
            if (state.Account == null)
            {
                state.Account = new ServerAccount
                {
                    Identifier = string.IsNullOrEmpty(message.Identifier) ? "player-" + NewSecret(8) : message.Identifier,
                    Account_id = PlayerAccountId,
                    Type = GuestType,
                    Is_new = true
                };
                _context.StartNewPlayer();
            }

            if (withFacebook)
            {
                state.FacebookToken = message.Facebook_token;
                state.Account.Type = FacebookType;
            }

            if (!string.IsNullOrEmpty(message.Device_identifier))
            {
                state.DeviceIdentifier = message.Device_identifier;
            }

            state.Account.Token = NewSecret(32);

            var account = new ServerAccount
            {
                Identifier = state.Account.Identifier,
                Account_id = state.Account.Account_id,
                Token = state.Account.Token,
                Type = state.Account.Type,
                Is_new = state.Account.Is_new
            };
            state.Account.Is_new = false;

            return ServerResponse.Ok(new ServiceResponseInit
            {
                Account = account,
                Profile = _context.Profile(),
                Inventory = _context.Inventory(),
                DateISO = ServerClock.ToIso(_context.Clock.Now)
            });
        }

        /// <summary>
        /// Whether the account is linked with that Facebook token.
        /// </summary>
        private ServerResponse Exists(ServerRequest request)
        {
            ServiceRequestExists message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            bool exists = !string.IsNullOrEmpty(message.Facebook_token) && message.Facebook_token == _context.State.FacebookToken;
            return ServerResponse.Ok(new ServiceResponseExists { Exists = exists });
        }

        /// <summary>
        /// Links the guest account with Facebook.
        /// </summary>
        private ServerResponse Migrate(ServerRequest request)
        {
            ServiceRequestMigrate message;
            if (!request.TryDecode(out message) || string.IsNullOrEmpty(message.Facebook_token))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            _context.State.FacebookToken = message.Facebook_token;
            _context.State.Account.Type = FacebookType;
            return ServerResponse.Ok();
        }

        private ServerResponse Reset(ServerRequest request)
        {
            _context.StartNewPlayer();
            return ServerResponse.Ok();
        }

        private ServerResponse SaveProgression(ServerRequest request)
        {
            PlayerProgressionItem progression;
            if (!request.TryDecode(out progression))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            _context.State.Progression = progression;
            return ServerResponse.Ok();
        }

        private ServerResponse SaveTracking(ServerRequest request)
        {
            PlayerTrackingItem tracking;
            if (!request.TryDecode(out tracking))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            _context.State.Tracking = tracking;
            return ServerResponse.Ok();
        }

        /// <summary>
        /// Takes the game's changes to items it holds (XP and levels won in fights, crew places, gear it
        /// threw away). An update names its item by server id; ids the player has no such item under are
        /// passed over. Added items get server ids of their own.
        /// </summary>
        private ServerResponse UpdateInventory(ServerRequest request)
        {
            ServiceRequestUpdateInventory message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            PlayerState state = _context.State;

            if (message.Items_to_remove != null)
            {
                foreach (string id in message.Items_to_remove)
                {
                    state.Characters.RemoveAll(item => PlayerState.ServerIdOf(item) == id);
                    state.Gear.RemoveAll(item => PlayerState.ServerIdOf(item) == id);
                    state.XpPacks.RemoveAll(item => PlayerState.ServerIdOf(item) == id);
                }
            }

            if (message.Items_to_update != null)
            {
                foreach (ServerItem serverItem in message.Items_to_update)
                {
                    InventoryCodec.ApplyUpdate(state, serverItem);
                }
            }

            if (message.Items_to_add != null)
            {
                foreach (ServerItem serverItem in message.Items_to_add)
                {
                    InventoryCodec.ApplyAddition(state, serverItem);
                }
            }

            return ServerResponse.Ok(new ServiceResponseUpdateInventory());
        }

        private string NewSecret(int bytes)
        {
            var buffer = new byte[bytes];
            _context.Random.NextBytes(buffer);
            var hex = new StringBuilder(bytes * 2);
            foreach (byte b in buffer)
            {
                hex.Append(b.ToString("x2"));
            }
            return hex.ToString();
        }
    }
}
