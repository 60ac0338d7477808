using UnityEngine;
using System.Collections;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;

public class UnparentOnStart : MonoBehaviour
{
	void Start()
	{
		// In scenes whose name contains QUEST, in any case, the object is disabled instead of
		// detached.
		if (Application.loadedLevelName.ToUpper().Contains("QUEST"))
        {
            new Task(DisableGO());
        }
        else
        {
            transform.parent = null;
        }
	}

	IEnumerator DisableGO()
	{
		yield return null;//For now allow the object to activate so that events are initialized

		gameObject.SetActive(false);
	}
}
