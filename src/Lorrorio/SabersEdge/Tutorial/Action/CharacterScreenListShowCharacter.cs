/*
 * Tutorial step that, on enable, centers the registered character screen's list on one character
 * and anchors _anchor to the centered entry.
 */
using UnityEngine;
using System;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Tutorial.Action {
	public class CharacterScreenListShowCharacter : MonoBehaviour {
		[SerializeField]private string _characterId;
		[SerializeField]private UIAnchor _anchor;

		void OnEnable ()
		{
			UICharacterScreenComponent characterScreen = RegisterComponent.GetComponent<UICharacterScreenComponent>("CharacterScreen");
			// Only active children are searched, and the first match found is used.
			UICharacterScreenListComponent list = characterScreen.GetComponentsInChildren<UICharacterScreenListComponent>()[0];
			GameObject centeredObject = list.CenterOnCharacter(_characterId);
			
			if(centeredObject!=null && _anchor!=null)
			{
				_anchor.container = centeredObject;
			}
		}
	}
}
