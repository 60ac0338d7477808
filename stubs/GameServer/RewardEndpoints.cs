// Stands in for the game's server: the daily reward, rewards claimed by id (tutorial, rank and campaign
// rewards) and daily bounty rewards.
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.GameServer
{
    public class RewardEndpoints
    {
        public const string DailyRewardIdPrefix = "DailyReward";

        private readonly ServerContext _context;

        public RewardEndpoints(ServerContext context)
        {
            _context = context;
        }

        public void Register(Router router)
        {
            router.Add("GET", "/reward/daily", true, ClaimDailyReward);
            router.Add("POST", "/reward/request", true, ClaimReward);
            router.Add("POST", "/reward/bounty", true, ClaimDailyBounty);
        }

        /// <summary>
        /// Once a server day (UTC): a claim on the day after the last one goes on with the streak, a later
        /// one starts it over at day 1, and the day after the streak's last reward starts over too. 406
        /// when today's reward was claimed already.
        /// </summary>
        private ServerResponse ClaimDailyReward(ServerRequest request)
        {
            PlayerState state = _context.State;
            DateTime now = _context.Clock.Now;
            DateTime today = now.Date;

            int day = 1;
            if (state.DailyRewardLastClaimed > 0)
            {
                DateTime lastDay = ServerClock.FromMilliseconds(state.DailyRewardLastClaimed).Date;
                if (lastDay >= today)
                {
                    return ServerResponse.Status(ServerResponse.StatusNotAcceptable);
                }
                if (lastDay == today.AddDays(-1))
                {
                    day = state.DailyRewardIndex + 1;
                }
            }

            List<string> rewardIds = DailyRewardIds();
            if (rewardIds.Count > 0 && day > rewardIds.Count)
            {
                day = 1;
            }

            Reward reward = rewardIds.Count == 0 ? null : _context.Data.GetReward(rewardIds[day - 1]);
            state.DailyRewardIndex = day;
            state.DailyRewardLastClaimed = ServerClock.ToMilliseconds(now);

            return ServerResponse.Ok(_context.Claim(_context.Granter.Grant(reward)));
        }

        /// <summary>
        /// Grants the reward template with that id, once; 409 when it was claimed before, 400 for an id
        /// the game data lacks.
        /// </summary>
        private ServerResponse ClaimReward(ServerRequest request)
        {
            ServiceRequestClaimReward message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            Reward reward = _context.Data.GetReward(message.Reward_id);
            if (reward == null)
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }
            if (!_context.State.ClaimedRewardIds.Add(reward.Id))
            {
                return ServerResponse.Status(ServerResponse.StatusConflict);
            }

            return ServerResponse.Ok(_context.Claim(_context.Granter.Grant(reward)));
        }

        /// <summary>
        /// Grants the bounty's reward and stamps the claim with the server time, so the bounty counts as
        /// claimed for the rest of the server's day; 409 for a second claim that day.
        /// </summary>
        private ServerResponse ClaimDailyBounty(ServerRequest request)
        {
            ServiceRequestClaimDailyBountyReward message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            DailyBountyData bounty = _context.Data.GetDailyBounty(message.Bounty_id);
            if (bounty == null)
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            PlayerState state = _context.State;
            DateTime now = _context.Clock.Now;
            double lastClaim;
            if (state.DailyBountyCompletionTimestamps.TryGetValue(bounty.Id, out lastClaim)
                && ServerClock.FromMilliseconds(lastClaim).Date >= now.Date)
            {
                return ServerResponse.Status(ServerResponse.StatusConflict);
            }

            state.DailyBountyCompletionTimestamps[bounty.Id] = ServerClock.ToMilliseconds(now);
            return ServerResponse.Ok(_context.Claim(_context.Granter.Grant(_context.Data.GetReward(bounty.RewardId))));
        }

        /// <summary>
        /// The settings' daily rewards, else the reward templates named DailyReward..., in id order
        /// (DailyReward2 before DailyReward10).
        /// </summary>
        private List<string> DailyRewardIds()
        {
            if (_context.Settings.DailyRewardIds.Count > 0)
            {
                return _context.Settings.DailyRewardIds;
            }

            return _context.Data.Rewards
                .Where(reward => reward.Id != null && reward.Id.StartsWith(DailyRewardIdPrefix, StringComparison.OrdinalIgnoreCase))
                .Select(reward => reward.Id)
                .OrderBy(id => id.Length)
                .ThenBy(id => id, StringComparer.Ordinal)
                .ToList();
        }
    }
}
