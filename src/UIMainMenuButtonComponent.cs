using UnityEngine;

/// <summary>
/// One button of the world map menu (UIMainMenuComponent), opening the menu of its MenuType. A
/// disabled button ignores clicks and shows as disabled.
/// </summary>
public class UIMainMenuButtonComponent : MonoBehaviour
{
	[SerializeField]
	private MenuType _menuType;

	[SerializeField]
	private UIButton _button;

	public MenuType MenuType
	{
		get { return _menuType; }
	}

	/// <summary>
	/// Enables or disables the component and its NGUI button together, so isActiveAndEnabled tells
	/// whether the menu can be reached from here.
	/// </summary>
	public void SetEnabled(bool enabled)
	{
		this.enabled = enabled;
		if (_button != null)
		{
			_button.isEnabled = enabled;
		}
	}

	/// <summary>
	/// NGUI's click message, sent to the button's collider object.
	/// </summary>
	private void OnClick()
	{
		if (!isActiveAndEnabled)
		{
			return;
		}

		UIMainMenuComponent mainMenu = GetComponentInParent<UIMainMenuComponent>();
		if (mainMenu != null)
		{
			mainMenu.OnMenuButtonClicked(_menuType);
		}
	}
}
