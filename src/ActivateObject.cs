using UnityEngine;

public class ActivateObject : MonoBehaviour 
{
	
	[System.Serializable]
	public class Entry
	{
		public string name;
		public GameObject go;
	}

	//Click on "_entries" at the inspector click on "Size" and put out the amount of options you've choosen. with click on "Object" to choose object from the inspector
	public Entry[] _entries;

	// To activatie the selected object use the "SetObjectActive()"
	public void SetObjectActive(string name)
	{
		SetActive(name, true);
	}

	// To disable the selected object use the "SetObjectUnactive()"
	public void SetObjectUnactive(string name)
	{
		SetActive(name, false);
	}

	public void SetUnactiveAll()
	{
		for (int i = 0; i < _entries.Length; ++i)
		{
			if (_entries[i] == null) { 
				continue; 
			}
			_entries[i].go.SetActive(false);
		}
	}

	/// <summary>
	/// Only the first entry with a matching name is toggled. An unknown name does nothing.
	/// </summary>
	void SetActive(string name, bool active)
	{
		GameObject go = null;

		for (int i = 0; i < _entries.Length; ++i)
		{
			if (_entries[i] == null) { 
				continue; 
			}
			if (_entries[i].name == name)
			{
				go = _entries[i].go;
				break;
			}
		}

		if (go != null)
		{
			go.SetActive(active);
		}
	}
}
