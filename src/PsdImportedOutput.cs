/*
 * A component that only carries an int-to-int dictionary, created empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class PsdImportedOutput : MonoBehaviour 
{
	public Dictionary<int, int> references = new Dictionary<int, int>();
}
