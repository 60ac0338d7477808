namespace Game.Tests
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using GalaSoft.MvvmLight.Messaging;
    using Lorrorio.Boot;
    using Lorrorio.GameServer;
    using Lorrorio.SabersEdge.Events;
    using Lorrorio.Unity.BuildTools;
    using UnityEngine;

    /// <summary>
    /// A fresh start of the game as the host makes it: the server stand-in on a free loopback port, a new
    /// persistent folder, the first scene's boot object, and the frame loop.
    /// </summary>
    public sealed class GameRun : IDisposable
    {
        public GameRun()
        {
            EngineLoop.Reset();
            DataManager.Instance.Reset();
            // The content provider is a plain singleton: a new run loads its bundles anew, as a new start does.
            typeof(Lorrorio.AssetBundles.ContentProvider).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            // No world map panel is open at a new start; the panels share the open one in a static field.
            typeof(UIBaseFullscreenPanelComponent).GetField("_activeMenu", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, MenuType.None);
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            PlayerPrefs.Reload();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BuildInfo.GatewayPort = port;
            Server = new GameServerStandIn();
            Server.Start(port);
        }

        public GameServerStandIn Server { get; private set; }

        /// <summary>Runs the Start procedure; true once BootCompleted is sent.</summary>
        public bool Boot(int maxFrames = 3000, BootComponent.BootProcedures procedure = BootComponent.BootProcedures.Start)
        {
            bool completed = false;
            Messenger.Default.Register<BootEvent>(this, e => completed |= e.Type == BootEventType.BootCompleted);
            var boot = new GameObject("_BootStep").AddComponent<BootComponent>();
            boot.BootProcedureType = procedure;
            return EngineLoop.RunUntil(() => completed, maxFrames);
        }

        /// <summary>Boots, logs in as a guest and loads the game, as the title screen does.</summary>
        /// <param name="owned">Given what the new player owns on the server before it signs in again.</param>
        public Lorrorio.SabersEdge.Player StartAsGuest(Action<PlayerState> owned = null)
        {
            Xunit.Assert.True(Boot());
            Lorrorio.SabersEdge.ILoginController login = LoginAsGuest();
            if (owned != null)
            {
                owned(Server.State);
                login = LoginAsGuest();
            }
            login.LoadGame();
            return DataManager.Instance.CurrentPlayer;
        }

        /// <summary>Starts as a guest and waits for the world map scene, whose load destroys the objects made before it.</summary>
        public Lorrorio.SabersEdge.Player StartInWorld(Action<PlayerState> owned = null)
        {
            var player = StartAsGuest(owned);
            Xunit.Assert.True(EngineLoop.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == global::Scene.WorldGameScene, 600));
            return player;
        }

        /// <summary>Logs in as a guest, as the title screen does; LoadGame on the answer goes on into the game.</summary>
        public Lorrorio.SabersEdge.ILoginController LoginAsGuest()
        {
            Lorrorio.SabersEdge.LoginResult? result = null;
            Lorrorio.SabersEdge.ILoginController login = new Lorrorio.SabersEdge.LoginController();
            login.LoginAsGuest(r => result = r);
            Xunit.Assert.True(EngineLoop.RunUntil(() => result.HasValue, 600));
            Xunit.Assert.Equal(Lorrorio.SabersEdge.LoginResult.Success, result);
            return login;
        }

        /// <summary>The connection-error popup as the scene holds it, with the children it shows.</summary>
        public static UIPopupConnectionError MakeConnectionPopup()
        {
            var popup = new GameObject("Popup_ConnectionError").AddComponent<UIPopupConnectionError>();
            popup.MessageLabel = new GameObject("Message").AddComponent<UILocalize>();
            popup.CenterButtonLabel = new GameObject("CenterLabel").AddComponent<UILocalize>();
            popup.CenterButton = new GameObject("Center").AddComponent<UIButton>();
            var fields = typeof(UIPopupConnectionError).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            System.Array.Find(fields, f => f.Name == "_reconnectionGO").SetValue(popup, new GameObject("Reconnecting"));
            System.Array.Find(fields, f => f.Name == "_uiWaitingResponse").SetValue(popup, new GameObject("Waiting").AddComponent<UIWaitingResponseComponent>());
            popup.gameObject.SetActive(false);
            return popup;
        }

        /// <summary>The scene's general popup, registered under "Popup" as the scene registers it.</summary>
        public static UIPopup MakePopup()
        {
            var go = new GameObject("Popup");
            var popup = go.AddComponent<UIPopup>();
            popup.MessageLabel = new GameObject("Message").AddComponent<UILocalize>();
            popup.CenterButtonLabel = new GameObject("CenterLabel").AddComponent<UILocalize>();
            go.AddComponent<RegisterComponent>().Id = "Popup";
            go.SetActive(false);
            return popup;
        }

        public void Dispose()
        {
            Messenger.Default.Unregister(this);
            Server.Dispose();
            EngineLoop.Reset();
        }
    }
}
