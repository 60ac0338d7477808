using System.Collections;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Boot;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;

/// <summary>
/// Loads the game data (the templates and configurations) into the DataManager, which keeps it for
/// the later boots, then sends BootEventType.ConfigLoadingCompleted: the title screen goes on into
/// the game only once it is there. When this boot is the one that loaded the data, the
/// achievements are read from it and SceneEventType.DataLoaded is sent.
/// </summary>
public class LoadTemplateBootStep : BaseBootStep
{
    public override IEnumerator Run()
    {
        bool loadedBefore = DataManager.Instance.GameConfiguration != null;

        Task load = new Task(DataManager.Instance.LoadGameData());
        while (load.Running)
        {
            yield return null;
        }

        if (!loadedBefore)
        {
            DataTracker.Instance.OnDataLoaded();
            Messenger.Default.Send(new SceneEvent(SceneEventType.DataLoaded));
        }

        Messenger.Default.Send(new BootEvent(BootEventType.ConfigLoadingCompleted));
    }
}
