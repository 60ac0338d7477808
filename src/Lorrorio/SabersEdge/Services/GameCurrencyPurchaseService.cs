/*
 * Sends store transactions and exchange-rate queries to the backend and turns the replies into
 * callback results. Each public operation builds a URL from EndpointUrl, Thrift-encodes a request
 * body where one is needed, and sends it through SendSecureRequestWithTokenValidation. The
 * response handler then maps HTTP failure, decode failure and success to distinct results. The
 * purchase handlers decode the updated profile and inventory, pass them to ServerData.Parse,
 * broadcast OnPlayerProfileReceivedEvent, and only then call onComplete. Rate queries share the
 * private helper GetCurrencyConversion, and currency exchanges share ConvertCurrency.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Store;
using Lorrorio.Unity.BuildTools;
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;

namespace Lorrorio.SabersEdge.Services
{
	/// <summary>
	/// Outcome of a purchase; a default instance reads as not succeeded with ErrorCode None.
	/// </summary>
	public struct GameCurrencyPurchaseResult
	{
		public enum PurchaseErrorCode
		{
			None = 0,
			Unknown,
			InsufficientFunds,
		}

		private bool _succeeded;
		private PurchaseErrorCode _errorCode;

		public GameCurrencyPurchaseResult(bool succeeded, int errorCode = 0)
		{
			_succeeded = succeeded;

			// Maps a raw status to a category: 406 and 412 become InsufficientFunds and 0 becomes
			// None. Anything else becomes Unknown, including the -1 the handlers below pass on
			// decode failure; for example, a 500 yields Unknown.
			switch (errorCode)
			{
				case 0:
					_errorCode = PurchaseErrorCode.None;
					break;
				case 406:
				case 412:
					_errorCode = PurchaseErrorCode.InsufficientFunds;
					break;
				default:
					_errorCode = PurchaseErrorCode.Unknown;
					break;
			}
		}

		public bool Succeeded
		{
			get { return _succeeded; }
		}

		public PurchaseErrorCode ErrorCode
		{
			get { return _errorCode; }
		}
	}

	public class GameCurrencyPurchaseService : BackendServiceBase, IGameCurrencyPurchaseService
	{
		/// <summary>
		/// Buys one loot pack option. onComplete receives the reward only when the request,
		/// decoding and reward extraction all succeed; otherwise it receives null.
		/// </summary>
		void IGameCurrencyPurchaseService.PurchaseLootPack (LootPack pack, LootPackOption option, bool free, Action<GameCurrencyPurchaseResult, RewardItem> onComplete)
		{
			var lootpackPurchaseRequest = new ServiceRequestStoreLootpackPurchase {
				Lootpack_id = pack.Id,
				Purchase_option_id = option.Id,
				Free_expectation = free
			};

			var url = string.Format("{0}/store/transaction/lootpack/purchase", EndpointUrl);
			var encodedData = ThriftSerializer.Encode(lootpackPurchaseRequest, ThriftFormat.Binary);

			SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, encodedData, delegate(IHttpRequest response)
			{
				if (!response.Succeeded)
				{
					// The HTTP status is passed through, so a 406 or 412 reply surfaces as
					// InsufficientFunds.
					onComplete(new GameCurrencyPurchaseResult(response.Succeeded, response.StatusCode), null);
					return;
				}

				ServiceResponseClaimReward data = null;
				PlayerItem player = null;

				// Both decode steps share one catch. A malformed Thrift body, bad profile JSON or
				// a missing Profile all end as (false, -1), which is Unknown.
				try
				{
					data = ThriftSerializer.Decode<ServiceResponseClaimReward>(response.ResponseData);
					player = Serializer.JsonDecode<PlayerItem>(data.Profile.Properties);
				}
				catch (Exception)
				{
					onComplete(new GameCurrencyPurchaseResult(false, -1), null);
					return;
				}

				// Parse runs outside the try, so an exception thrown here is not turned into a
				// result and onComplete is not called.
				ServerData.Parse(data.Inventory, player);

				// The option id is set only around the profile event and reward tracking, and it
				// is cleared right after. For example, a pack whose name contains "promo" in any
				// letter case, with 10 reward entries, records "gacha_promo_x10"; any other pack
				// records the option's own Id.
				DataTracker.Instance.SetLootPackOptionId(pack.Name.ToLower().Contains("promo")? string.Format("gacha_promo_x{0}", option.Reward.Count) : option.Id);
				Messenger.Default.Send(new OnPlayerProfileReceivedEvent(player, StoreLocation.LootPack));
				DataTracker.Instance.OnRewardEarned(data.Reward, StoreLocation.LootPack);
				DataTracker.Instance.SetLootPackOptionId(null);

				// Tracking and the profile event have already run by this point even when no
				// reward came back. The failure then carries the successful response's status,
				// which maps to Unknown unless it is 0, 406 or 412.
				if (data.Reward == null)
				{
				  onComplete(new GameCurrencyPurchaseResult(false, response.StatusCode), null);
				}
				else
				{
					onComplete(new GameCurrencyPurchaseResult(response.Succeeded, 0), data.Reward);

				}
			});
		}

		/// <summary>
		/// The amount is part of the URL path; for example, 50 queries .../store/rate/doubloons/50.
		/// </summary>
		void IGameCurrencyPurchaseService.GetDoubloonsCurrencyConversion (int doubloons, Action<CurrencyConversionResult, int> onComplete)
		{
			var url = string.Format("{0}/store/rate/doubloons/{1}", EndpointUrl, doubloons);
			GetCurrencyConversion(url, onComplete);
		}

		void IGameCurrencyPurchaseService.GetEnergyCurrencyConversion (int energy, Action<CurrencyConversionResult, int> onComplete)
		{
			var url = string.Format("{0}/store/rate/energy/refill", EndpointUrl);
			GetCurrencyConversion(url, onComplete);
		}

		void IGameCurrencyPurchaseService.ConvertDoubloonsCurrency (int doubloons, Action<CurrencyConversionResult> onComplete)
		{
			var url = string.Format("{0}/store/transaction/doubloons/exchange", EndpointUrl);
		
			var exchangeRequest = new ServiceRequestStoreCurrencyExchange {
				Amount = doubloons
			};

			var encodedData = ThriftSerializer.Encode(exchangeRequest, ThriftFormat.Binary);

			ConvertCurrency(url, encodedData, onComplete);
		}

		void IGameCurrencyPurchaseService.ConvertEnergyCurrency (int energy, Action<CurrencyConversionResult> onComplete)
		{
			var url = string.Format("{0}/store/transaction/energy/refill", EndpointUrl);
			// The refill request is sent with an empty body.
			ConvertCurrency(url, new byte[0], onComplete);
		}

		void IGameCurrencyPurchaseService.PurchaseSkillUpgrade (Character character, string skillId, AbilityType abilityType, Action<GameCurrencyPurchaseResult> onComplete)
		{
			var serverData = ((IServerSyncable)character).ServerItem;
			// With no server item, the method returns without ever invoking onComplete.
			if (serverData == null)
				return;
			
			var skillUpgradeRequest = new ServiceRequestStoreSkillUpgrade {
				Character_id = serverData.Id,
				Skill_id = skillId,
				Skill_type = abilityType
			};

			var url = string.Format("{0}/store/transaction/skill/upgrade", EndpointUrl);
			var encodedData = ThriftSerializer.Encode(skillUpgradeRequest, ThriftFormat.Binary);

			SendSecureRequestWithTokenValidation (url, HttpMethod.POST, AuthenticatedHeaders, encodedData, delegate(IHttpRequest response)
			{
				if (!response.Succeeded)
				{
					onComplete(new GameCurrencyPurchaseResult(response.Succeeded, response.StatusCode));
					return;
				}

				ServiceResponseStoreTransaction data = null;
				PlayerItem player = null;

				try
				{
					data = ThriftSerializer.Decode<ServiceResponseStoreTransaction>(response.ResponseData);
					player = Serializer.JsonDecode<PlayerItem>(data.Profile.Properties);
				}
				catch (Exception)
				{
					onComplete(new GameCurrencyPurchaseResult(false, -1));
					return;
				}

				ServerData.Parse(data.Inventory, player);

				Messenger.Default.Send(new OnPlayerProfileReceivedEvent(player, StoreLocation.SkillUpgrade));

				// No error code is passed, so it defaults to 0 and ErrorCode is None.
				onComplete(new GameCurrencyPurchaseResult(response.Succeeded));
			});
		}

		void IGameCurrencyPurchaseService.PurchaseGearUpgrade (Gear target, List<Gear> materials, Action<GameCurrencyPurchaseResult> onComplete)
		{
			// The target and every material are dereferenced for their ServerItem ids without a
			// null check, so each must already have a server item.
			var weaponUpgradeRequest = new ServiceRequestStoreWeaponUpgrade {
				Weapon_id = ((IServerSyncable)target).ServerItem.Id,
				Material_ids = materials.Select(g => ((IServerSyncable)g).ServerItem.Id).ToList()
			};

			var url = string.Format("{0}/store/transaction/weapon/upgrade", EndpointUrl);
			var encodedData = ThriftSerializer.Encode(weaponUpgradeRequest, ThriftFormat.Binary);

			SendSecureRequestWithTokenValidation (url, HttpMethod.POST, AuthenticatedHeaders, encodedData, delegate(IHttpRequest response)
			{
				if (!response.Succeeded)
				{
					onComplete(new GameCurrencyPurchaseResult(response.Succeeded, response.StatusCode));
					return;
				}

				ServiceResponseStoreTransaction data = null;
				PlayerItem player = null;

				try
				{
					data = ThriftSerializer.Decode<ServiceResponseStoreTransaction>(response.ResponseData);
					player = Serializer.JsonDecode<PlayerItem>(data.Profile.Properties);
				}
				catch (Exception)
				{
					onComplete(new GameCurrencyPurchaseResult(false, -1));
					return;
				}

				ServerData.Parse(data.Inventory, player);

				Messenger.Default.Send(new OnPlayerProfileReceivedEvent(player, StoreLocation.LootPack));

				onComplete(new GameCurrencyPurchaseResult(response.Succeeded));
			});
		}

		void IGameCurrencyPurchaseService.PurchaseXpUpgrade (Dictionary<string, int> packQuantities, Character character, Action<GameCurrencyPurchaseResult> onComplete)
		{
			var serverData = ((IServerSyncable)character).ServerItem;
			// As with skill upgrades, a character without a server item ends the call with no
			// callback.
			if (serverData == null)
				return;

			// packQuantities goes into the request as given, keyed by XP pack id with a quantity
			// per id.
			var xpUpgradeRequest = new ServiceRequestStoreXpUpgrade {
				Character_id = serverData.Id,
				Xp_pack_quantities_by_id = packQuantities
			};

			var url = string.Format("{0}/store/transaction/xp/upgrade", EndpointUrl);
			var encodedData = ThriftSerializer.Encode(xpUpgradeRequest, ThriftFormat.Binary);

			SendSecureRequestWithTokenValidation (url, HttpMethod.POST, AuthenticatedHeaders, encodedData, delegate(IHttpRequest response)
			{
				if (!response.Succeeded)
				{
					onComplete(new GameCurrencyPurchaseResult(response.Succeeded, response.StatusCode));
					return;
				}

				ServiceResponseStoreTransaction data = null;
				PlayerItem player = null;

				try
				{
					data = ThriftSerializer.Decode<ServiceResponseStoreTransaction>(response.ResponseData);
					player = Serializer.JsonDecode<PlayerItem>(data.Profile.Properties);
				}
				catch (Exception)
				{
					onComplete(new GameCurrencyPurchaseResult(false, -1));
					return;
				}

				ServerData.Parse(data.Inventory, player);

				Messenger.Default.Send(new OnPlayerProfileReceivedEvent(player, StoreLocation.XpUpgrade));

				onComplete(new GameCurrencyPurchaseResult(response.Succeeded));
			});
		}

		/// <summary>
		/// Shared GET for rate queries. A failed response gives Error and a Thrift decode failure
		/// gives Failure, both with -1 as the value; otherwise the decoded Value is passed on.
		/// </summary>
		private void GetCurrencyConversion (string url, Action<CurrencyConversionResult, int> onComplete)
		{
			SendSecureRequestWithTokenValidation (url, HttpMethod.GET, AuthenticatedHeaders, new byte[0], delegate(IHttpRequest response)
			{
				if (!response.Succeeded)
				{
					onComplete(CurrencyConversionResult.Error, -1);
					return;
				}

				ServiceConversion data = null;

				try
				{
					data = ThriftSerializer.Decode<ServiceConversion>(response.ResponseData);
				}
				catch (Exception)
				{
					onComplete(CurrencyConversionResult.Failure, -1);
					return;
				}

				onComplete(CurrencyConversionResult.Success, data.Value);
			});
		}

		/// <summary>
		/// Shared POST for exchanges. Only a profile is decoded here, and ServerData.Parse is not
		/// called; the profile event is the only update sent.
		/// </summary>
		private void ConvertCurrency (string url, byte[] data, Action<CurrencyConversionResult> onComplete)
		{
			SendSecureRequestWithTokenValidation (url, HttpMethod.POST, AuthenticatedHeaders, data, delegate(IHttpRequest response)
			{
				// 406 is checked before Succeeded, so it reports NotEnoughStones however the
				// request classifies that status.
				if (response.StatusCode == 406)
				{
					onComplete(CurrencyConversionResult.NotEnoughStones);
					return;
				}

				if (!response.Succeeded)
				{
					onComplete(CurrencyConversionResult.Error);
					return;
				}

				ServerProfile profile = null;
				PlayerItem player = null;

				try
				{
					profile = ThriftSerializer.Decode<ServerProfile>(response.ResponseData);
					player = Serializer.JsonDecode<PlayerItem>(profile.Properties);
				}
				catch (Exception)
				{
					onComplete(CurrencyConversionResult.Failure);
					return;
				}
				Messenger.Default.Send(new OnPlayerProfileReceivedEvent(player, StoreLocation.CurrencyConverter));

				onComplete(CurrencyConversionResult.Success);
			});
		}
	}
}
