// Stands in for the game's server: the inbox (list, claim a gift, read, delete, send), friends, the
// time-limited events and the multiplayer registrations, matchmaking and leaderboards. There is one player, so nothing
// comes from other players unless a test puts it in the state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.GameServer
{
    public class SocialEndpoints
    {
        private readonly ServerContext _context;

        public SocialEndpoints(ServerContext context)
        {
            _context = context;
        }

        public void Register(Router router)
        {
            router.Add("GET", "/messages", true, GetMessages);
            router.Add("POST", "/messages", false, SendMessage);
            router.Add("POST", "/messages/{id}/claim", true, ClaimGift);
            router.Add("POST", "/messages/{id}/read", true, ReadMessage);
            router.Add("DELETE", "/messages/{id}", true, DeleteMessage);
            router.Add("GET", "/friends/{userId}", false, GetFriends);
            router.Add("GET", "/events", true, GetEvents);
            router.Add("GET", "/events/{id}", true, GetEvent);
            router.Add("GET", "/matchmaking/{userId}", false, GetMatches);
            router.Add("POST", "/userevents/{id}", false, RegisterForEvent);
            router.Add("DELETE", "/userevents/{id}", false, RemoveFromEvent);
            router.Add("GET", "/leaderboard/{id}/{userId}", false, GetLeaderboard);
            router.Add("POST", "/leaderboard/{id}/{userId}", false, SetScore);
        }

        /// <summary>
        /// The inbox without the messages past their expiry date.
        /// </summary>
        private ServerResponse GetMessages(ServerRequest request)
        {
            DateTime now = _context.Clock.Now;
            var messages = new Messages { MessageList = _context.State.Messages.Where(message => !IsExpired(message, now)).ToList() };
            return ServerResponse.Ok(messages);
        }

        /// <summary>
        /// Keeps the message the player sent; there is no one else to deliver it to.
        /// </summary>
        private ServerResponse SendMessage(ServerRequest request)
        {
            Message message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            message.Id = _context.State.NewMessageId();
            message.ReceptionDateIso = ServerClock.ToIso(_context.Clock.Now);
            _context.State.SentMessages.Add(message);
            return ServerResponse.Ok();
        }

        /// <summary>
        /// Grants the message's gift (a reward template) once and marks the message claimed and read;
        /// 409 for a message without a gift, claimed or expired.
        /// </summary>
        private ServerResponse ClaimGift(ServerRequest request)
        {
            Message message = FindMessage(request);
            if (message == null)
            {
                return ServerResponse.Status(ServerResponse.StatusNotFound);
            }

            DateTime now = _context.Clock.Now;
            Reward gift = string.IsNullOrEmpty(message.GiftId) ? null : _context.Data.GetReward(message.GiftId);
            if (gift == null || message.Claimed || IsExpired(message, now))
            {
                return ServerResponse.Status(ServerResponse.StatusConflict);
            }

            message.Claimed = true;
            MarkRead(message, now);
            RewardItem granted = _context.Granter.Grant(gift);

            return ServerResponse.Ok(new ServiceResponseClaimGift
            {
                Gift = granted,
                Profile = _context.Profile(),
                Inventory = _context.Inventory(),
                Message = message
            });
        }

        private ServerResponse ReadMessage(ServerRequest request)
        {
            Message message = FindMessage(request);
            if (message == null)
            {
                return ServerResponse.Status(ServerResponse.StatusNotFound);
            }

            MarkRead(message, _context.Clock.Now);
            return ServerResponse.Ok(message);
        }

        private ServerResponse DeleteMessage(ServerRequest request)
        {
            Message message = FindMessage(request);
            if (message == null)
            {
                return ServerResponse.Status(ServerResponse.StatusNotFound);
            }

            _context.State.Messages.Remove(message);
            return ServerResponse.Ok(message);
        }

        private ServerResponse GetFriends(ServerRequest request)
        {
            return ServerResponse.Ok(new FriendResponse { Friends = new List<Friend>(_context.State.Friends) });
        }

        /// <summary>
        /// The running events: those without an end date or ending later than now.
        /// </summary>
        private ServerResponse GetEvents(ServerRequest request)
        {
            double now = ServerClock.ToMilliseconds(_context.Clock.Now);
            Events events = _context.State.Events ?? new Events();
            var running = new Events
            {
                SingleplayerEventList = (events.SingleplayerEventList ?? new List<SingleplayerEvent>())
                    .Where(e => e.EndDate <= 0 || e.EndDate > now).ToList(),
                MultiplayerEventList = (events.MultiplayerEventList ?? new List<MultiplayerEvent>())
                    .Where(e => e.EndDate <= 0 || e.EndDate > now).ToList()
            };
            return ServerResponse.Ok(running);
        }

        private ServerResponse GetEvent(ServerRequest request)
        {
            Event definition;
            if (!_context.State.EventDefinitions.TryGetValue(request.RouteValues["id"], out definition))
            {
                return ServerResponse.Status(ServerResponse.StatusNotFound);
            }

            return ServerResponse.Ok(definition);
        }

        /// <summary>
        /// The teams registered for multiplayer events by players other than the one asking.
        /// </summary>
        private ServerResponse GetMatches(ServerRequest request)
        {
            string userId = request.RouteValues["userId"];
            var response = new MatchmakingResponse
            {
                Matches = _context.State.RegisteredMatches.Values
                    .SelectMany(matches => matches)
                    .Where(match => match.PlayerId != userId)
                    .ToList()
            };
            return ServerResponse.Ok(response);
        }

        /// <summary>
        /// Registers the team for the event, in place of the same player's earlier one.
        /// </summary>
        private ServerResponse RegisterForEvent(ServerRequest request)
        {
            Match match;
            if (!request.TryDecode(out match))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            string eventId = request.RouteValues["id"];
            List<Match> matches;
            if (!_context.State.RegisteredMatches.TryGetValue(eventId, out matches))
            {
                matches = new List<Match>();
                _context.State.RegisteredMatches[eventId] = matches;
            }

            matches.RemoveAll(registered => registered.PlayerId == match.PlayerId);
            matches.Add(match);
            return ServerResponse.Ok();
        }

        /// <summary>
        /// Drops the registrations of the event with that id, or, as the game sends a user id on this
        /// path, those of the player with that id.
        /// </summary>
        private ServerResponse RemoveFromEvent(ServerRequest request)
        {
            string id = request.RouteValues["id"];
            var registrations = _context.State.RegisteredMatches;
            registrations.Remove(id);
            foreach (List<Match> matches in registrations.Values)
            {
                matches.RemoveAll(match => match.PlayerId == id);
            }
            return ServerResponse.Ok();
        }

        /// <summary>
        /// The event's leaderboard ranked from the victory points held: each entry's rank is 1 and the number
        /// of players held with more points; the top 10 are the best ten held, the player's own entries stay
        /// those held, in rank order. 404 for an event without one.
        /// </summary>
        private ServerResponse GetLeaderboard(ServerRequest request)
        {
            Leaderboard leaderboard;
            if (!_context.State.Leaderboards.TryGetValue(request.RouteValues["id"], out leaderboard))
            {
                return ServerResponse.Status(ServerResponse.StatusNotFound);
            }

            List<PlayerRanking> self = leaderboard.SelfPlayerRanking ?? new List<PlayerRanking>();
            List<PlayerRanking> held = (leaderboard.Top10PlayerRanking ?? new List<PlayerRanking>()).Concat(self).ToList();
            foreach (PlayerRanking ranking in held)
            {
                ranking.Rank = 1 + held.Where(other => other.VictoryPoints > ranking.VictoryPoints).Select(other => other.Id).Distinct().Count();
            }

            return ServerResponse.Ok(new Leaderboard
            {
                Top10PlayerRanking = held.GroupBy(ranking => ranking.Id).Select(entries => entries.First()).OrderBy(ranking => ranking.Rank).Take(10).ToList(),
                SelfPlayerRanking = self.OrderBy(ranking => ranking.Rank).ToList()
            });
        }

        /// <summary>
        /// Keeps the victory points sent (a PlayerRanking) on the player's entries of the event's leaderboard.
        /// </summary>
        private ServerResponse SetScore(ServerRequest request)
        {
            PlayerRanking score;
            if (!request.TryDecode(out score))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            string userId = request.RouteValues["userId"];
            Leaderboard leaderboard;
            if (_context.State.Leaderboards.TryGetValue(request.RouteValues["id"], out leaderboard))
            {
                foreach (PlayerRanking ranking in (leaderboard.SelfPlayerRanking ?? new List<PlayerRanking>())
                    .Concat(leaderboard.Top10PlayerRanking ?? new List<PlayerRanking>())
                    .Where(ranking => ranking.Id == userId))
                {
                    ranking.VictoryPoints = score.VictoryPoints;
                }
            }
            return ServerResponse.Ok();
        }

        private Message FindMessage(ServerRequest request)
        {
            long id;
            if (!long.TryParse(request.RouteValues["id"], NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
            {
                return null;
            }

            return _context.State.Messages.FirstOrDefault(message => message.Id == id);
        }

        private static void MarkRead(Message message, DateTime now)
        {
            if (string.IsNullOrEmpty(message.ReadDateIso))
            {
                message.ReadDateIso = ServerClock.ToIso(now);
            }
        }

        private static bool IsExpired(Message message, DateTime now)
        {
            DateTime expiry;
            return !string.IsNullOrEmpty(message.ExpirationDateIso)
                && DateTime.TryParse(message.ExpirationDateIso, CultureInfo.InvariantCulture,
                    DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out expiry)
                && expiry <= now;
        }
    }
}
