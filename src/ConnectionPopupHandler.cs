/*
 * Shows the blocking network-error popups and turns the centre button into a one-shot retry. Each
 * method subscribes a handler that first unsubscribes itself, then closes the popup and calls the
 * caller's retry action, so showing the popup again later never fires an earlier caller's
 * callback. The numeric codes are values a caller passes to ShowGameServicesError for display.
 */
using System;
using UnityEngine;

public static class ConnectionPopupHandler
{
	/// <summary>
	/// These codes only appear on screen, appended beside the user id by ShowGameServicesError.
	/// </summary>
	public static readonly int IAPServiceErrorCode = 1;
	public static readonly int MessagesErrorCode = 2;
	public static readonly int EventsErrorCode = 3;
	public static readonly int IAPGameLogicErrorCode = 4;

	public static void ShowConnectionFailedPopup(Action onRetry)
	{
		var popup = UIPopupConnectionError.Instance;
		Action onUpdateClicked = null;
		onUpdateClicked = () => {
			popup.CenterButtonClicked -= onUpdateClicked;
			popup.Close();
			if(onRetry != null)
			{
				onRetry();
			}
		};
		popup.CenterButtonClicked += onUpdateClicked;
		popup.Open(PopupMessage.ConnectionFailedTitle, PopupMessage.ConnectionFailedMessage, PopupMessage.ButtonRetry, 
		           showExitButton: true, showUserId: false);
	}
	
	public static void ShowMaintenancePopup(Action onRetry)
	{
		// Unlike the other two methods, this one uses the registered generic popup named "Popup"
		// and hides the exit button, so retry is the only way out.
		var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
		Action onMaintenancePopupButtonClicked = null;
		onMaintenancePopupButtonClicked = () => {
			popup.CenterButtonClicked -= onMaintenancePopupButtonClicked;
			popup.Close();
			if(onRetry != null)
			{
				onRetry();
			}
		};
		popup.CenterButtonClicked += onMaintenancePopupButtonClicked;
		popup.Open(PopupMessage.ServerDownTitle, PopupMessage.ServerDownMessage, PopupMessage.ButtonRetry, showExitButton: false, showUserId: false);
	}

	public static void ShowGameServicesError(Action onRetry, int errorCode)
	{
		var popup = UIPopupConnectionError.Instance;
		Action onRetryButtonClicked = null;
		onRetryButtonClicked = () => {
			popup.CenterButtonClicked -= onRetryButtonClicked;
			popup.Close();
			onRetry();
		};
		popup.CenterButtonClicked += onRetryButtonClicked;
		popup.Open(PopupMessage.GameServicesErrorTitle, PopupMessage.GameServicesErrorMessage, PopupMessage.ButtonRetry, 
		           showExitButton: false, showUserId: true);
		// This runs after Open and appends to whatever the label holds at that point; error code 3
		// adds "   (3)".
		popup.UserIdLabel.text += string.Format("   ({0})", errorCode.ToString());
	}
}
