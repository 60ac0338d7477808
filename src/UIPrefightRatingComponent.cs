using UnityEngine;

/// <summary>
/// A row of rating icons, the first ones lit up to the rating: the stars earned on an encounter,
/// or the difficulty of a fight against the current crew (1 to 3).
/// </summary>
public class UIPrefightRatingComponent : MonoBehaviour
{
	[SerializeField]
	private UISprite[] _ratingSprites;

	[SerializeField]
	private string _filledSpriteName;

	[SerializeField]
	private string _emptySpriteName;

	/// <summary>
	/// A rating above the icon count lights them all; zero or below lights none.
	/// </summary>
	public void UpdateRating(int rating)
	{
		if (_ratingSprites == null)
		{
			return;
		}

		for (int i = 0; i < _ratingSprites.Length; i++)
		{
			if (_ratingSprites[i] != null)
			{
				_ratingSprites[i].spriteName = i < rating ? _filledSpriteName : _emptySpriteName;
			}
		}
	}
}
