/*
 * Tutorial step that, each time it is enabled, fetches the prefight character list registered
 * under the name in _cameoListComponent.
 */
using UnityEngine;
using System;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Tutorial.Action {
	public class CharacterFocus : MonoBehaviour {
		[SerializeField]private string _cameoListComponent;
		[SerializeField]private string _characterName;
		void OnEnable ()
		{
			UIPrefightCharacterListComponent cameoList = RegisterComponent.GetComponent<UIPrefightCharacterListComponent>(_cameoListComponent);
		}
	}
}
