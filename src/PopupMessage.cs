/// <summary>
/// Localization keys of the texts that UIPopup.Open shows: titles, messages and button labels.
/// </summary>
public static class PopupMessage
{
    /// <summary>
    /// These generic button labels share the UI_Button_ prefix and fit any popup's buttons; the
    /// popup keys below follow UI_Popup_, then the popup's name, then _Title or _Desc.
    /// </summary>
    public const string ButtonCancel = "UI_Button_Cancel";
    public const string ButtonContinue = "UI_Button_Continue";
    public const string ButtonNo = "UI_Button_No";
    public const string ButtonOk = "UI_Button_Ok";
    public const string ButtonRetry = "UI_Button_Retry";
    public const string ButtonYes = "UI_Button_Yes";

    /// <summary>
    /// A constant ending in Message and one ending in Desc both hold a _Desc key, the popup's body
    /// text, so the two suffixes name the same kind of text.
    /// </summary>
    public const string ConnectedToFacebookTitle = "UI_Popup_ConnectedToFacebook_Title";
    public const string ConnectedToFacebookMessage = "UI_Popup_ConnectedToFacebook_Desc";

    public const string ConnectionFailedTitle = "UI_Popup_ConnectionFailed_Title";
    public const string ConnectionFailedMessage = "UI_Popup_ConnectionFailed_Desc";

    /// <summary>
    /// The middle of each key repeats the constant's name between UI_Popup_ and the suffix, and
    /// this pair names its body constant Desc.
    /// </summary>
    public const string EncounterLevelToHighTitle = "UI_Popup_EncounterLevelToHigh_Title";
    public const string EncounterLevelToHighDesc = "UI_Popup_EncounterLevelToHigh_Desc";

    public const string FBLogoutTitle = "UI_Popup_FBLogout_Title";
    public const string FBLogoutMessage = "UI_Popup_FBLogout_Desc";

    public const string FBSwitchTitle = "UI_Popup_FBSwitch_Title";
    public const string FBSwitchMessage = "UI_Popup_FBSwitch_Desc";

    public const string FeatureRankRequiredTitle = "UI_Popup_FeatureRankRequired_Title";
    public const string FeatureRankRequiredDesc = "UI_Popup_FeatureRankRequired_Desc";

    public const string GameServicesErrorTitle = "UI_Popup_GameServicesError_Title";
    public const string GameServicesErrorMessage = "UI_Popup_GameServicesError_Desc";

    /// <summary>
    /// A popup with a _Btn key has its own button label as a third text beside title and body,
    /// apart from the generic UI_Button_ labels.
    /// </summary>
    public const string IAPPurchaseErrorTitle = "UI_Popup_IAPPurchaseError_Title";
    public const string IAPPurchaseErrorMessage = "UI_Popup_IAPPurchaseError_Desc";
    public const string IAPPurchaseErrorButton = "UI_Popup_IAPPurchaseError_Btn";

    public const string LoginFailedTitle = "UI_Popup_LoginFailed_Title";
    public const string LoginFailedMessage = "UI_Popup_LoginFailed_Desc";

    /// <summary>
    /// Like the purchase error popup, the mandatory update popup carries its own _Btn label key.
    /// </summary>
    public const string MandatoryUpdateTitle = "UI_Popup_MandatoryUpdate_Title";
    public const string MandatoryUpdateMessage = "UI_Popup_MandatoryUpdate_Desc";
    public const string MandatoryUpdateButton = "UI_Popup_MandatoryUpdate_Btn";

    public const string RestablishConnectionTitle = "UI_Popup_RestablishConnection_Title";
    public const string RestablishConnectionDesc = "UI_Popup_RestablishConnection_Desc";

    /// <summary>
    /// Server busy and server down are separate popups, each with its own title and body keys.
    /// </summary>
    public const string ServerBusyTitle = "UI_Popup_ServerBusy_Title";
    public const string ServerBusyMessage = "UI_Popup_ServerBusy_Desc";

    public const string ServerDownTitle = "UI_Popup_ServerDown_Title";
    public const string ServerDownMessage = "UI_Popup_ServerDown_Desc";

    /// <summary>
    /// The two XP pack popups each keep a title and a body, named with Desc like the encounter and
    /// rank popups.
    /// </summary>
    public const string XpPackCappedTitle = "UI_Popup_XpPackCapped_Title";
    public const string XpPackCappedDesc = "UI_Popup_XpPackCapped_Desc";

    public const string XpPackWasteTitle = "UI_Popup_XpPackWaste_Title";
    public const string XpPackWasteDesc = "UI_Popup_XpPackWaste_Desc";
}
