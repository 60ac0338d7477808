/*
 * A hashtable of XML data queried by paths whose keys are separated by '>'. After a key that
 * yields an ArrayList, the next path part is a numeric index into that list.
 */
using UnityEngine;
using System.Collections;

public class XMLNode : Hashtable {
	
	public XMLNode()
	{
	}
	
	public XMLNodeList GetNodeList(string path)
	{
		return GetObject(path) as XMLNodeList;	
	}
	
	public XMLNode GetNode(string path)
	{
		return GetObject(path) as XMLNode;	
	}
	
	public string GetValue(string path)
	{
		return GetObject(path) as string;	
	}
	
	private object GetObject(string path)
	{
		string[] nodeKeys = path.Split(new char[] {'>'});
		XMLNode curNode = this;
		XMLNodeList curNodeList = null;
		bool isNode = false;
		object tmp;
		
		for (int i=0;i<nodeKeys.Length;i++)
		{
			// For "items>0>name": items gives a list, 0 picks its first node, and name returns
			// that node's string.
			if (isNode)
			{
				curNode = (XMLNode)curNodeList[int.Parse(nodeKeys[i])];
				tmp = curNode;
				isNode = false;
			}
			else
			{
				
				tmp = curNode[nodeKeys[i]];
				if (tmp is ArrayList)
				{
					curNodeList = (XMLNodeList)(tmp as ArrayList);
					isNode = true;
				}
				else if ((i == nodeKeys.Length - 1) && (tmp is string))
				{
					return tmp;	
				}
				else
				{
					string errorMsg = string.Empty;
					for (int j=0;j<=i;j++)
					{
						errorMsg += ">" + nodeKeys[j];
					}
					
					return tmp;
				}
			}
		}
		
		// A path ending on a list key returns the list itself.
		if (isNode)
		{
				return curNodeList;	
		}
		
			
		return curNode;
	}
}
