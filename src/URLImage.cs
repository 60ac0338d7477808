using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;

/// <summary>
/// Loads a specified view from a URL and put it into a texture.
/// </summary>

[ExecuteInEditMode]
public class URLImage : UITexture
{
	[SerializeField] private string _url = null;
	public bool allowCaching = true;

	public ImageLoaded OnImageLoaded;
	public Text debugLabel;

	public delegate void ImageLoaded();

	public string URL
	{
		get
		{
			return _url;
		}
		set
		{
			// The property ignores a value equal to the current one, while calling SetURL directly
			// always reloads.
			if (_url != value)
			{
				SetURL(value);
			}
		}
	}

	public string CachedFilePath
	{
		get
		{
			return GetCachedFilePath(_url, false);
		}
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		// Coroutines can only start on an active object, so a URL set while inactive is loaded
		// here.
		SetURL(_url);
	}
	private string GetCachedFilePath(string url, bool insertProtocol)
	{
		string protocol = "file://";
		return string.Format("{0}{1}/{2}.png", insertProtocol ? protocol : string.Empty, Application.persistentDataPath, FileName(url));
	}

	private string FileName(string url)
	{
		return string.Format("Cached{0}", url.GetHashCode().ToString());
	}

	public void SetURL(string url)
	{
		// Save the URL.
		_url = url;

		if (debugLabel != null)
			debugLabel.text = string.Empty;

		// Empty or NULL URL? Remove the texture.
		if (string.IsNullOrEmpty(url))
			SetFromTexture2D(null);
		else if (gameObject.activeInHierarchy)
			StartCoroutine(GetTextureFromURL(url));
	}

	private IEnumerator GetTextureFromURL(string url)
	{
		string requestedUrl = url;
		bool isCached = SetWithCachePath(ref url);
		WWW www = new WWW(url);
		// In play mode the coroutine yields until done; in the editor it spins on isDone instead.
		if (Application.isPlaying)
		{
			// Wait for the download to complete.
			yield return www;
		}
		else
		{
			// Editor
			while (!www.isDone) ;
		}

		// A failed load, or one whose URL was replaced while it ran, is dropped so an older
		// request cannot overwrite a newer image.
		if (www.error == null && _url == requestedUrl)
		{
			Texture2D tex = www.texture;
			// Cache the texture
			if (!isCached)
			{
				// Here url is still the original address, so the cache path matches the one
				// SetWithCachePath checks next time.
				CacheTexture(tex, url);
			}
			// The texture is now ready to use.
			SetFromTexture2D(tex);

			if (debugLabel != null)
			{
				debugLabel.text = isCached ? "cached" : "not cached";
			}
		}
	}

	private void CacheTexture(Texture2D texture2D, string url)
	{
		byte[] data = texture2D.EncodeToPNG();
		string path = GetCachedFilePath(url, false);
		File.WriteAllBytes(path, data);
	}

	private bool SetWithCachePath(ref string url)
	{
		string path = GetCachedFilePath(url, false);
		if (allowCaching && File.Exists(path))
		{
			url = GetCachedFilePath(url, true);
			return true;
		}
		return false;
	}

	public void SetFromTexture2D(Texture2D texture2D)
	{
		// A null texture clears the image and makes it transparent; otherwise the callback fires
		// and the tint returns to white.
		if (texture2D == null)
		{
			mainTexture = null;
			color = Color.clear;
		}
		else
		{
			mainTexture = texture2D;
			mainTexture.name = FileName(_url);
			if (OnImageLoaded != null)
				OnImageLoaded();
			color = Color.white;
		}

		// Release unused resources.
		Resources.UnloadUnusedAssets();
	}
}
