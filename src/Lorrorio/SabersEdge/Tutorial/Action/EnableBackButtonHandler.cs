/*
 * Tutorial step that, on enable, switches the back button handler on or off according to _enable.
 */
using UnityEngine;
using System;

namespace Lorrorio.SabersEdge.Tutorial.Action {
	public class EnableBackButtonHandler : MonoBehaviour {
		[SerializeField]private bool _enable;
		
		private void OnEnable ()
		{
			SingletonBehaviour<BackButtonHandlerComponent>.Instance.Enable(_enable);
		}
	}
}
