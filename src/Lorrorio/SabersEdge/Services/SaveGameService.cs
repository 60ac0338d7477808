/*
 * Saves player data to the backend with three separate authenticated PUTs: inventory, progression
 * and tracking. Each body is encoded as Thrift binary from DataManager's current player. Save
 * reports its outcome only through the OnGameSaved event, while the progression and tracking
 * methods report through an optional callback. Any of the three successful requests updates the
 * shared last-successful-save time from TimeTracker's client time. The requests are not ordered
 * against each other, so their completions can arrive in any order.
 */
using System;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using System.Collections.Generic;
using Lorrorio.Unity.BuildTools;
using UnityEngine;
using System.Linq;
using Lorrorio.SabersEdge.Store;

namespace Lorrorio.SabersEdge.Services
{
	public class SaveGameService : BackendServiceBase, ISaveGameService
	{
		#region Private Fields
		/// <summary>
		/// Client time of the most recent successful save of any kind; it stays at
		/// default(DateTime) until one succeeds.
		/// </summary>
		private System.DateTime _lastSuccessfulSave;
		#endregion
		#region Public Events
		event Action<SaveGameResult> ISaveGameService.OnGameSaved {
			add { this._onGameSaved += value; }
			remove { this._onGameSaved -= value; }
		}

		/// <summary>
		/// Starts with a no-op handler, so raising the event needs no null check even when nothing
		/// has subscribed.
		/// </summary>
		private event Action<SaveGameResult> _onGameSaved = (_) => {};
		#endregion
		#region Public Properties
		System.DateTime ISaveGameService.LastSuccessfulSave {
			get {
				return this._lastSuccessfulSave;
			}
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Sends only the inventory; progression and tracking are saved through SavePlayer or their
		/// own methods.
		/// </summary>
		void ISaveGameService.Save() {
			this.SaveInventory();
		}
		/// <summary>
		/// Starts both requests at once without callbacks, so their results show up only in
		/// LastSuccessfulSave.
		/// </summary>
		void ISaveGameService.SavePlayer() {
			((ISaveGameService)this).SavePlayerProgression(null);
			((ISaveGameService)this).SavePlayerTracking(null);
		}
		void ISaveGameService.SavePlayerProgression(Action<SaveGameResult> onComplete) {
			var endpoint = string.Format("{0}/player/progression", EndpointUrl);
			var playerProgression = ThriftSerializer.Encode(DataManager.Instance.CurrentPlayer.Progression.Item, ThriftFormat.Binary);
			this.SendSecureRequestWithTokenValidation(endpoint, HttpMethod.PUT, BackendServiceBase.AuthenticatedHeaders, playerProgression, response => {
				if (!response.Succeeded) {
					// The callback is optional, but a failure still leaves the last save time
					// unchanged.
					if (onComplete != null) {
						onComplete(SaveGameResult.Failure);
					}
					return;
				}
				
				_lastSuccessfulSave = TimeTracker.Instance.ClientTime;
				
				if (onComplete != null) {
					onComplete(SaveGameResult.Success);
				}
			});
		}
		void ISaveGameService.SavePlayerTracking(Action<SaveGameResult> onComplete) {
			var endpoint = string.Format("{0}/player/tracking", EndpointUrl);
			var playerProgression = ThriftSerializer.Encode(DataManager.Instance.CurrentPlayer.Tracking.Item, ThriftFormat.Binary);
			this.SendSecureRequestWithTokenValidation(endpoint, HttpMethod.PUT, BackendServiceBase.AuthenticatedHeaders, playerProgression, response => {
				if (!response.Succeeded) {
					if (onComplete != null) {
						onComplete(SaveGameResult.Failure);
					}
					return;
				}
				
				_lastSuccessfulSave = TimeTracker.Instance.ClientTime;
				
				if (onComplete != null) {
					onComplete(SaveGameResult.Success);
				}
			});
		}
		#endregion
		#region Private Methods
		private void SaveInventory() {
			var endpoint = string.Format("{0}/player/inventory", EndpointUrl);
			var payload = this.CreateInventoryRequest();
			var encoded = ThriftSerializer.Encode<ServiceRequestUpdateInventory>(payload, ThriftFormat.Binary);
			this.SendSecureRequestWithTokenValidation(endpoint, HttpMethod.PUT, BackendServiceBase.AuthenticatedHeaders, encoded, response => {
				if (!response.Succeeded) {
					_onGameSaved(SaveGameResult.Failure);
					return;
				}
				
				ServiceResponseUpdateInventory data = null;
				try {
					// A body that does not decode as ServiceResponseUpdateInventory counts as a
					// failed save and leaves the save time unchanged.
					data = ThriftSerializer.Decode<ServiceResponseUpdateInventory>(response.ResponseData);
				}
				catch (DecodeFailedException) {
					_onGameSaved(SaveGameResult.Failure);
					return;
				}

				_lastSuccessfulSave = TimeTracker.Instance.ClientTime;
				
				_onGameSaved(SaveGameResult.Success);
			});
		}

		private ServiceRequestUpdateInventory CreateInventoryRequest() {
			var player = DataManager.Instance.CurrentPlayer;
			// Items_to_add is always an empty list. Updates merge characters, gear and XP packs
			// through ServerData.Save, and removals send the server item ids of the gear returned
			// by SaveRemoveGear.
			return new ServiceRequestUpdateInventory {
				Items_to_add = new System.Collections.Generic.List<ServerItem>(),			
				Items_to_update = ServerData.Save(player.Crew.SaveUpdateCharacters(),
			                                  player.Inventory.SaveUpdateGear(),
			                                  player.Inventory.SaveUpdateXpPacks()).ToList(),
				Items_to_remove = player.Inventory.SaveRemoveGear().Select(item => ((IServerSyncable)item).ServerItem.Id).ToList()
			};
		}
		#endregion
	}
}
