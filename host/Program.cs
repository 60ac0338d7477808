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
/// The start: plays Unity's part. Starts the game's server stand-in on loopback, makes the first scene's boot
/// object (BootComponent with the Start procedure) and runs the frame loop until boot completes. What the game
/// logs is the output; the exit code is 0 once BootCompleted is sent, 1 with the step boot stopped at.
/// </summary>
public static class Program
{
    /// <summary>Five minutes of game time at the stand-in's fixed frame step.</summary>
    private const int MaxFrames = 30 * 60 * 5;

    public static int Main(string[] args)
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-host");
        int port = FreePort();
        BuildInfo.GatewayPort = port;

        using (var server = new GameServerStandIn())
        {
            server.Start(port);

            bool completed = false;
            int stepsDone = 0;
            BootProcedureBase.StepCompleted += () => stepsDone++;
            Messenger.Default.Register<BootEvent>(server, e => completed |= e.Type == BootEventType.BootCompleted);

            var boot = new GameObject("_BootStep").AddComponent<BootComponent>();
            boot.BootProcedureType = BootComponent.BootProcedures.Start;

            if (EngineLoop.RunUntil(() => completed, MaxFrames))
            {
                Console.WriteLine("Boot completed after " + stepsDone + " steps.");
                return 0;
            }

            var steps = new DefaultBootProcedure().Steps;
            string stuck = stepsDone < steps.Count ? steps[stepsDone].GetType().Name : "the end of the procedure";
            Console.Error.WriteLine("Boot did not complete: it stopped at " + stuck + " (step " + (stepsDone + 1) + " of " + steps.Count + ").");
            return 1;
        }
    }

    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
