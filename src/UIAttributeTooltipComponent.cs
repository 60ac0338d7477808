using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

/// <summary>
/// The shared tooltip of a character attribute (a skill or a trait), registered as
/// "AttributeTooltip". Screens drawn by another camera move it onto their own UI layer while they
/// are open. Opening and closing it is broadcast, as for the skill tooltip.
/// </summary>
public class UIAttributeTooltipComponent : MonoBehaviour
{
	[SerializeField]
	private UIPanel _rootPanel;

	[SerializeField]
	private UISprite _tooltipBackground;

	[SerializeField]
	private UIStretch _uiStretch;

	[SerializeField]
	private UILabel _titleLabel;

	[SerializeField]
	private UILabel _descriptionLabel;

	public Transform Root
	{
		get { return _rootPanel.transform; }
	}

	private void Start()
	{
		Close();
	}

	/// <summary>
	/// Puts the tooltip and everything under it on the named layer.
	/// </summary>
	public void ChangeLayer(string layerName)
	{
		gameObject.SetLayerRecursively(LayerMask.NameToLayer(layerName));
	}

	/// <summary>
	/// Shows the title and description just above the pressed point (viewport coordinates, 0 to
	/// 1); a zero position leaves the tooltip where it was.
	/// </summary>
	public void Open(AttributeTooltipInfo info, Vector2 position)
	{
		_titleLabel.text = info.Title;
		_descriptionLabel.text = info.Description;
		// The background is stretched to the new text before the tooltip is placed, so placing
		// uses its current size.
		_uiStretch.Stretch();

		if (position != Vector2.zero)
		{
			_rootPanel.transform.localPosition = TooltipHelper.UpdateLocalPosition(position, _rootPanel.width, _rootPanel.height, _tooltipBackground.width, _tooltipBackground.height);
		}

		gameObject.SetActive(true);

		Messenger.Default.Send(new AttributeTooltipOpenedEvent());
	}

	/// <summary>
	/// The closed event is sent only when a visible tooltip hides.
	/// </summary>
	public void Close()
	{
		if (gameObject.activeInHierarchy)
		{
			gameObject.SetActive(false);
			Messenger.Default.Send(new AttributeTooltipClosedEvent());
		}
	}
}
