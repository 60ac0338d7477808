using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// The dialogue popup of an encounter (registered as "PopUpQuest"): shows the encounter's
/// dialogue of the given kind one frame per tap, each speaker's portrait on their side, then
/// closes and raises OnDialogOver. An encounter without that dialogue raises it at once.
/// </summary>
public class UIPopupQuest : MonoBehaviour
{
	[SerializeField]
	private GameObject _root;

	[SerializeField]
	private UILabel _textLabel;

	[SerializeField]
	private UILabel _leftNameLabel;

	[SerializeField]
	private UILabel _rightNameLabel;

	[SerializeField]
	private UITexture _leftPortrait;

	[SerializeField]
	private UITexture _rightPortrait;

	private DialogueSequence _sequence;

	/// <summary>
	/// Raised once per dialogue, after the popup has closed.
	/// </summary>
	public event Action OnDialogOver;

	public bool isOpen { get; private set; }

	private void Start()
	{
		if (!isOpen)
		{
			_root.SetActive(false);
		}
	}

	public void ShowDialog(Encounter encounter, DialogueType type)
	{
		List<DialogueElement> elements = GetDialogue(encounter, type);
		if (elements == null || elements.Count == 0)
		{
			DialogOver();
			return;
		}

		if (_sequence != null)
		{
			_sequence.Uninitialize();
		}
		_sequence = new DialogueSequence(elements, encounter.Name, type);

		isOpen = true;
		_root.SetActive(true);
		ShowFrame(_sequence.NextFrame);
	}

	/// <summary>
	/// The tap on the popup: the next frame, or the end of the dialogue after the last one.
	/// </summary>
	public void Next()
	{
		if (!isOpen)
		{
			return;
		}

		DialogueFrame frame = _sequence.NextFrame;
		if (frame == null)
		{
			Close();
			return;
		}

		ShowFrame(frame);
	}

	/// <summary>
	/// NGUI's click message on the popup's collider.
	/// </summary>
	private void OnClick()
	{
		Next();
	}

	private void ShowFrame(DialogueFrame frame)
	{
		bool left = frame.Side == DialogueSide.Left;

		_textLabel.text = frame.Text;

		_leftPortrait.gameObject.SetActive(left);
		_leftNameLabel.gameObject.SetActive(left);
		_rightPortrait.gameObject.SetActive(!left);
		_rightNameLabel.gameObject.SetActive(!left);

		UITexture portrait = left ? _leftPortrait : _rightPortrait;
		UILabel nameLabel = left ? _leftNameLabel : _rightNameLabel;
		portrait.mainTexture = frame.CharacterImage;
		nameLabel.text = frame.CharacterName;
	}

	private void Close()
	{
		isOpen = false;
		_root.SetActive(false);
		if (_sequence != null)
		{
			_sequence.Uninitialize();
			_sequence = null;
		}

		DialogOver();
	}

	private void DialogOver()
	{
		if (OnDialogOver != null)
		{
			OnDialogOver();
		}
	}

	private static List<DialogueElement> GetDialogue(Encounter encounter, DialogueType type)
	{
		if (encounter == null || encounter.Dialogue == null)
		{
			return null;
		}

		switch (type)
		{
			case DialogueType.Start:
				return encounter.Dialogue.StartDialogue;
			case DialogueType.Battle:
				return encounter.Dialogue.BattleDialogue;
			case DialogueType.End:
				return encounter.Dialogue.EndDialogue;
			default:
				return null;
		}
	}
}
