/*
 * An ArrayList of XMLNode used as a stack: Push appends and returns the new count, and Pop removes
 * and returns the last item.
 */
using UnityEngine;
using System.Collections;

public class XMLNodeList : ArrayList
{

	public XMLNodeList()
	{
	}

	public XMLNode Pop()
	{
		XMLNode curObj = null;

			curObj = (XMLNode)(this[this.Count - 1]);
			this.Remove(curObj);

		return curObj;
	}

	public int Push(XMLNode item)
	{
		this.Add(item);
		
		return this.Count;
	}
}
