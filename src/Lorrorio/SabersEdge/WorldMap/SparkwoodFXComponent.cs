/*
 * Keeps a sparkwood's optional appear effect hidden from Start until ShowAppearEffect turns it on;
 * a missing effect object is simply ignored.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.WorldMap
{
	public class SparkwoodFXComponent : MonoBehaviour
	{
		[SerializeField]
		private GameObject _appearEffect;

		private void Start()
		{
			SetAppearEffectVisible(visible: false);
		}

		public void ShowAppearEffect()
		{
			SetAppearEffectVisible(visible: true);
		}

		private void SetAppearEffectVisible(bool visible)
		{
			if (_appearEffect != null)
			{
				_appearEffect.SetActive(visible);
			}
		}
	}
}
