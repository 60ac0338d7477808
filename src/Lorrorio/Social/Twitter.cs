/*
 * Opens Twitter's tweet intent URL, with text and language always escaped into the query, and a
 * link and related accounts added only when given.
 */
using UnityEngine;

namespace Lorrorio.Social
{
	/// <summary>
	/// Being abstract with a protected constructor, this class can't be created directly, so
	/// callers use the static Tweet.
	/// </summary>
	public abstract class Twitter
	{
		private const string kAddress = "http://twitter.com/intent/tweet";
		
		protected Twitter() {}
		
		public static void Tweet(string text, string linkUrl, string related, string language)
		{			
			string url = kAddress + "?text=" + WWW.EscapeURL(text) + "&lang=" + WWW.EscapeURL(language);
			if (!string.IsNullOrEmpty(linkUrl))
			{
				url += "&url=" + WWW.EscapeURL(linkUrl);
			}
			if (!string.IsNullOrEmpty(related))
			{
				url += "&related=" + WWW.EscapeURL(related);
			}

			Application.OpenURL(url);
		}

	}
}
