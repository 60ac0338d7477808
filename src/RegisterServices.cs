using System;
using System.Collections;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.MessageBox;
using Lorrorio.SabersEdge.Multiplayer;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Store;
using Lorrorio.Unity.BuildTools;
using UnityEngine;

/// <summary>
/// Puts the game's server services in the ServiceLocator, one of each, the first time; later boots
/// find them there. Purchases are validated by the service of the store that took them, picked as
/// PurchaseService picks the store: by platform, and on Android by the build's store id. Tuning is
/// not registered: the ServiceLocator makes its own on first request.
/// </summary>
public class RegisterServices : BaseBootStep
{
    public override IEnumerator Run()
    {
        Register<IAuthenticationService>(() => new AuthenticationService());
        Register<IDataService>(() => new DataService());
        Register<IVersionService>(() => new VersionService());
        Register<IKillSwitchService>(() => new KillSwitchService());
        Register<ISaveGameService>(() => new SaveGameService());
        Register<IGameLogicService>(() => new GameLogicService());
        Register<IGameCurrencyPurchaseService>(() => new GameCurrencyPurchaseService());
        Register<IEncounterService>(() => new EncounterService());
        Register<IStoreService>(() => new StoreService());
        Register<IMessageService>(() => new MessageService());
        Register<ISubscriptionService>(() => new SubscriptionService());
        Register<IMultiplayerService>(() => new MultiplayerService());

        if (ServiceLocator.Get<IPurchaseValidationService>() == null)
        {
            IPurchaseValidationService purchaseValidation = CreatePurchaseValidationService();
            if (purchaseValidation != null)
            {
                ServiceLocator.Register<IPurchaseValidationService>(purchaseValidation);
            }
        }

        yield break;
    }

    private static void Register<T>(Func<T> create) where T : class
    {
        if (ServiceLocator.Get<T>() == null)
        {
            ServiceLocator.Register<T>(create());
        }
    }

    /// <summary>
    /// Null where PurchaseService has no store either (Android with another store, other
    /// platforms): nothing is bought there, so nothing is validated.
    /// </summary>
    private static IPurchaseValidationService CreatePurchaseValidationService()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                if (BuildInfo.AppStoreId == StoreId.GooglePlay)
                {
                    return new GooglePurchaseValidationService();
                }
                if (BuildInfo.AppStoreId == StoreId.Amazon)
                {
                    return new AmazonPurchaseValidationService();
                }
                return null;
            case RuntimePlatform.IPhonePlayer:
                return new ApplePurchaseValidationService();
            case RuntimePlatform.WindowsEditor:
            case RuntimePlatform.OSXEditor:
                return new MockPurchaseValidationService();
            default:
                return null;
        }
    }
}
