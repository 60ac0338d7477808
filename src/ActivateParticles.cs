/*
 * Maps names set in the inspector to groups of particle systems and turns a named group's emission
 * on or off. EnableEmission and DisableEmission both route through SetActive, which finds the
 * group.
 */
using UnityEngine;

public class ActivateParticles : MonoBehaviour 
{
	[System.Serializable]
	public class Entry
	{
		public string name;
		public ParticleSystem[] systems;
	}

	public Entry[] _entries;

	// To activatie the selected particle emission use the "EnableEmission()"
	public void EnableEmission(string name)
	{
		SetActive(name, true);
	}
	
	// To disable the selected particle emission use the "DisableEmission()"
	public void DisableEmission(string name)
	{
		SetActive(name, false);
	}

	public void SetUnactiveAll()
	{
		for (var i = 0; i < _entries.Length; ++i)
		{
			foreach(ParticleSystem ps in _entries[i].systems)
			{
				ps.enableEmission = false;
			}
		}
	}

	

	/// <summary>
	/// Takes the first entry whose name matches exactly and skips null entries; if no name matches,
	/// nothing changes.
	/// </summary>
	void SetActive(string name, bool active)
	{
		ParticleSystem[] systems = null;

		for (int i = 0; i < _entries.Length; ++i)
		{
			if (_entries[i] == null) { 
				continue; 
			}
			if (_entries[i].name == name)
			{
				systems = _entries[i].systems;
				break;
			}
		}

		if (systems != null)
		{
            foreach (ParticleSystem ps in systems)
            {
                if (ps == null)
                {
                    continue;
                }
                ps.enableEmission = active;
                // Turning on also rewinds to time 0 and plays, so the group restarts from the
                // beginning; turning off only stops emission and lets particles already alive
                // finish.
                if (active)
                {
                    ps.time = 0;
                    ps.Play();
                }
            }
		}
	}

}
