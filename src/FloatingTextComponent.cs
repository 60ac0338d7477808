/*
 * Shows action texts above a character one at a time. Requests are queued, Update spawns one
 * pooled text per gap, and finished texts are returned to the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Skills;
using PathologicalGames;

public class FloatingTextComponent : MonoBehaviour
{
	#region Private Variables
	
	private Queue<ActionInfos> _queue = new Queue<ActionInfos>();
	private float _timeForNext = 0.0f;

	private List<HealthTextComponent> _activeTexts = new List<HealthTextComponent>();

	private bool _enabled = true;

	#endregion

	#region Public Methods	

	public void ShowActionText(ActionInfos info)
	{
		// Zero amounts are dropped when the action needs an amount, and everything is dropped
		// while disabled. Texts already queued still show after disabling.
		if ((info.Amount == 0 && info.NeedsAmount) || !_enabled)
		{
			return;
		}

		_queue.Enqueue(info);
	}
		

	#endregion

	#region Private Methods

	private void ShowText(ActionInfos info)
	{
		HealthTextComponent healthText = PoolManager.Pools[Pools.InGameUI].Spawn("Prefab_Text").GetComponent<HealthTextComponent>();

		healthText.transform.ReParent(gameObject);

		healthText.Show(info);

		_activeTexts.Add(healthText);

	}

    void Update()
    {
		foreach (HealthTextComponent healthText in _activeTexts)
		{
			if (healthText.IsFinished())
			{
				PoolManager.Pools[Pools.InGameUI].Despawn (healthText.transform);
			}			
		}

		_activeTexts.RemoveAll(t => t.IsFinished());

		if (_timeForNext <= 0.0f)
		{
			if (_queue.Count > 0)
			{
				ActionInfos info = _queue.Dequeue();
				ShowText(info);
				// The next gap is read from the oldest still-active text. A gap of 0.3 means the
				// next queued text appears about 0.3 seconds later.
				_timeForNext = _activeTexts[0].DelayBetweenText;
			}
		}
		else
		{
			_timeForNext -= Time.deltaTime;				
		}
    }
    
    public void Enable(bool enable)
    {
		_enabled = enable;
    }

	#endregion
}
