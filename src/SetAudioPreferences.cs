using System.Collections;
using Lorrorio.Boot;

/// <summary>
/// Mutes the music and the sound effects as the player's settings say. Before login, and before the
/// audio is loaded, there is nothing to set.
/// </summary>
public class SetAudioPreferences : BaseBootStep
{
    public override IEnumerator Run()
    {
        if (MasterAudio.Instance != null && DataManager.Instance.CurrentPlayer != null)
        {
            MasterAudio.PlaylistsMuted = !DataManager.Instance.CurrentPlayer.Tracking.MusicActivated;
            MasterAudio.MixerMuted = !DataManager.Instance.CurrentPlayer.Tracking.SFXActivated;
        }

        yield break;
    }
}
