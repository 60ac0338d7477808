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
            Messenger.Reset();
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
        public bool Boot(int maxFrames = 3000)
        {
            bool completed = false;
            Messenger.Default.Register<BootEvent>(this, e => completed |= e.Type == BootEventType.BootCompleted);
            var boot = new GameObject("_BootStep").AddComponent<BootComponent>();
            boot.BootProcedureType = BootComponent.BootProcedures.Start;
            return EngineLoop.RunUntil(() => completed, maxFrames);
        }

        public void Dispose()
        {
            Server.Dispose();
            EngineLoop.Reset();
        }
    }
}
