// Stand-in for the Swrve SDK (analytics and in-app messages): the component that holds the SDK and its
// configuration, found or made on first use.
using UnityEngine;
using Swrve;

public class SwrveComponent : MonoBehaviour
{
    private static SwrveComponent _instance;

    public SwrveConfig Config = new SwrveConfig();

    public SwrveSDK SDK = new SwrveSDK();

    public static SwrveComponent Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = Object.FindObjectOfType<SwrveComponent>();
                if (_instance == null)
                {
                    var go = new GameObject("SwrveComponent");
                    Object.DontDestroyOnLoad(go);
                    _instance = go.AddComponent<SwrveComponent>();
                }
            }
            return _instance;
        }
    }

    public void Init(int appId, string apiKey)
    {
        SDK.Init(appId, apiKey, Config);
    }
}
