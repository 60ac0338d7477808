/*
 * Passes the end of the rating animation, with its rating, to RatingAnimEventEnded subscribers,
 * and sends a normal sound event for a named effect.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;

public class UIEndGameVictoryAnimEventListener : MonoBehaviour
{
	public event System.Action<int> RatingAnimEventEnded = delegate{};
	
	public void OnRatingAnimEnded(int rating)
	{
		RatingAnimEventEnded(rating);
	}
	
	public void PlaySFX(string name)
	{
        SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, name);
		sfxEvent.SendSFXEvent();
	}
}
