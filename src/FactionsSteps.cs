using UnityEngine;
using System.Collections;
 
[System.Serializable]
//This class will cover each of the item's steps
public class Step
{
	//Holds the individual step references
	public GameObject StepVFX;
    //Sets the amount of time, after activating the ability, to delay this item's step
    [Tooltip("Delay before we start this step.")]
	public float StepStart;

	private ParticleSystem[] _Ps;
	private bool _isInit;

	//Some skills don't used all steps, so the previous effects shouldn't emmit anymore
	[Tooltip("In case the effect doesn't use all the steps, particle will stop emmiting after that amount of time.")]
	public float StepEnd = 1f;

	/// <summary>
	/// Must run before StartSystem or StopSystem. Including inactive children finds systems under a
	/// StepVFX that is still disabled.
	/// </summary>
	public void Init()
	{
		_Ps = StepVFX.GetComponentsInChildren<ParticleSystem>(true);
	}

	public void StartSystem()
	{
		StepVFX.SetActive(true);
		EnableEmission();
	}

	public void StopSystem()
	{
        DisableEmission();
	}

	public bool IsInit	
	{
		get { return _isInit;}
		set { _isInit = value;}
	}

	private void EnableEmission()
	{
		for (int i = 0; i < _Ps.Length; i++)
		{
			_Ps[i].enableEmission = true;
		}
	}

	private void DisableEmission()
	{
		for (int i = 0; i < _Ps.Length; i++)
		{
			_Ps[i].enableEmission = false;
		}
	}

  
}

/// <summary>
/// Replays the timed step sequence each time the object is enabled.
/// </summary>
public class FactionsSteps : MonoBehaviour
{
	//Holds different item's steps
    public Step[] Steps;
	//Shows how many steps are being used, in general linear order
	public int StepsAmount = 1;

	void OnEnable()
	{
		//This isn't necessary in case this is not an ability
		//Steps up to np06 should ALWAYS use less than 6 steps
		if (StepsAmount > Steps.Length)
		{
			// More steps requested than configured: nothing is reset or scheduled.
			return;
		}

		//This will handle the steps of the item
		for (int i = 0; i < Steps.Length; i++)
		{
            // Init runs once per step, so the particle cache survives later enables.
            if (!Steps[i].IsInit)
            {
                Steps[i].Init();
                Steps[i].IsInit = true;
            }

            //Shut off all the effects in this group
            Steps[i].StepVFX.SetActive(false);

			//This will handle the start action of the steps. In general, the order should be linear
			if (Steps[i].StepVFX != null && StepsAmount > i)
			{
				// Only steps below StepsAmount start, each StepStart seconds after enable. For
				// example, StepsAmount 2 with 4 steps starts steps 0 and 1.
				StartCoroutine(StartStep(Steps[i], Steps[i].StepStart));
			}
			//This will shut down the emmiting of the steps, the ParticleSysytem can finish on its own (normally)
			if(i < StepsAmount && StepsAmount < Steps.Length)
			{
				// Stops are scheduled only when fewer steps are used than configured. With
				// StepsAmount 2 of 4, steps 0 and 1 stop emitting after StepEnd seconds.
				StartCoroutine(StopStep(Steps[i], Steps[i].StepEnd));
			}
		}
	}

	void OnDisable()
	{
		StopCoroutine("StartStep");
		StopCoroutine("StopStep");
	}

	/// <summary>
	/// Delays count from OnEnable, not from the previous step, and follow scaled time.
	/// </summary>
	IEnumerator StartStep(Step theStep, float delay)
	{
		yield return  new WaitForSeconds(delay);
		//Notify
		theStep.StartSystem();
	}

	//Notify the steps to stop
	IEnumerator StopStep(Step theStep, float delay)
	{
		yield return  new WaitForSeconds(delay);
		//Notify
		theStep.StopSystem();
	}
}
