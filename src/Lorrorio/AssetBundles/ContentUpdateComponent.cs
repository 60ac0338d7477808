using UnityEngine;

namespace Lorrorio.AssetBundles
{
	/// <summary>
	/// The screen that shows the progress of a content update (downloading, then loading bundles).
	/// </summary>
	public class ContentUpdateComponent : MonoBehaviour
	{
	}
}
