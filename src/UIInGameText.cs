using System.Collections;
using UnityEngine;

/// <summary>
/// The fight's messages over the board; "no moves" tells the player that the grid offers no link
/// and the turn is skipped. Each message shows for its display time.
/// </summary>
public class UIInGameText : MonoBehaviour
{
	[SerializeField]
	private GameObject _noMoves;

	[SerializeField]
	private float _displayTime = 1.5f;

	private Coroutine _hideRoutine;

	private void Awake()
	{
		if (_noMoves != null)
		{
			_noMoves.SetActive(false);
		}
	}

	public void ShowNoMoves()
	{
		if (_noMoves == null)
		{
			return;
		}

		_noMoves.SetActive(true);
		if (_hideRoutine != null)
		{
			StopCoroutine(_hideRoutine);
		}
		_hideRoutine = StartCoroutine(Hide(_noMoves));
	}

	private IEnumerator Hide(GameObject message)
	{
		yield return new WaitForSeconds(_displayTime);
		message.SetActive(false);
		_hideRoutine = null;
	}
}
