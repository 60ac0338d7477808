using Lorrorio.SabersEdge.Tutorial.Action;
using UnityEngine;

/// <summary>
/// The tutorial's text box (registered as "TutorialPopup", and with the guide's portrait as
/// "TutorialDialogPopup"): a step's TutorialComponent fills it with its localized title and
/// description and places it, and hides it when the step ends.
/// </summary>
public class TutorialPopupComponent : MonoBehaviour
{
	[SerializeField]
	private GameObject _dialog;

	[SerializeField]
	private UILabel _titleLabel;

	[SerializeField]
	private UILabel _descriptionLabel;

	/// <summary>
	/// The dialog is placed at the custom position when the step asks for one, otherwise at the
	/// height of its DialogPosition, centred. A step with ShowDialog off shows no text box.
	/// </summary>
	public void Initialize(TutorialComponent tutorial)
	{
		if (!tutorial.ShowDialog)
		{
			HideDialog();
			return;
		}

		_titleLabel.text = Localize(tutorial.TitleLocalization);
		_descriptionLabel.text = Localize(tutorial.DescLocalization);

		if (tutorial.CustomPosition)
		{
			_dialog.transform.localPosition = new Vector3(tutorial.PositionOverrideX, tutorial.PositionOverrideY, 0f);
		}
		else
		{
			_dialog.transform.localPosition = new Vector3(0f, (int)tutorial.DialogPosition, 0f);
		}

		_dialog.SetActive(true);
	}

	public void HideDialog()
	{
		_dialog.SetActive(false);
	}

	private static string Localize(string key)
	{
		return string.IsNullOrEmpty(key) ? string.Empty : Lorrorio.Localization.Localization.GetString(key);
	}
}
