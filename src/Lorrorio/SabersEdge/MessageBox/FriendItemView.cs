/*
 * Shows one friend's name and portrait in a list row and forwards the row's compose, gift and
 * fight presses, with its Friend, to the shared friend event dispatcher. The Friend and the
 * dispatcher must both be set through the interface before Start runs.
 */
using UnityEngine;
using System.Collections;
using Lorrorio.SabersEdge.Data;
using System.Collections.Generic;

namespace Lorrorio.SabersEdge.MessageBox
{
	public class FriendItemView : MonoBehaviour, IFriendItemView
	{
		[SerializeField] private UILabel _nameLabel;
		[SerializeField] private UITexture _portraitTexture;
		
		private IFriendEventDispatcher _friendEventDispatcher;
		private Friend _friend;
		
		IFriendEventDispatcher IFriendItemView.FriendEventDispatcher
		{
			get
			{
				return _friendEventDispatcher;
			}
			set
			{
				_friendEventDispatcher = value;
			}
		}
		
		Friend IFriendItemView.Friend
		{
			get
			{
				return _friend;
			}
			set
			{
				_friend = value;
			}
		}
		
		/// <summary>
		/// This coroutine sets the name at once, then waits for the portrait download before
		/// assigning its texture.
		/// </summary>
		IEnumerator Start()
		{
			_nameLabel.text = _friend.FullName;
			WWW www = new WWW(_friend.PortraitUrl);
			yield return www;
			_portraitTexture.mainTexture = www.texture;
		}
		
		public void ComposeMessage()
		{
			_friendEventDispatcher.OnComposeClicked.Invoke(_friend);
		}
		public void SendGift()
		{
			_friendEventDispatcher.OnSendGiftClicked.Invoke(_friend);
		}
		public void Fight()
		{
			_friendEventDispatcher.OnBattleClicked.Invoke(_friend);
		}
	}

}
