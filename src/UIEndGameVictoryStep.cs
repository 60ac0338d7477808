using System;
using UnityEngine;

/// <summary>
/// One step of the victory popup. The popup calls Init once with its own GameObject, Execute when
/// the step starts and Update every frame while it runs; a tap calls SkipToEnd until the step is
/// Done, and moves on to the next step after that.
/// </summary>
[Serializable]
public abstract class UIEndGameVictoryStep
{
	protected GameObject _owner;

	public bool Done { get; protected set; }

	public virtual void Init(GameObject owner)
	{
		_owner = owner;
	}

	public abstract void Execute();

	/// <summary>
	/// Ends the step's animations at their final values and marks the step Done.
	/// </summary>
	public abstract void SkipToEnd();

	public virtual void Update()
	{
	}
}
