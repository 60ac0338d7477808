// Stand-in for Dark Tonic's Master Audio plug-in: sound calls and playlists that hold their state (muting,
// the playlist each controller plays) without making sound.
using System.Collections.Generic;
using UnityEngine;

public class MasterAudio : MonoBehaviour
{
    private static MasterAudio _instance;
    private static bool _playlistsMuted;
    private static readonly Dictionary<string, Playlist> Playlists = new Dictionary<string, Playlist>();

    /// <summary>The Master Audio object of the scene, if there is one (it comes with a prefab that is not here).</summary>
    public static MasterAudio Instance
    {
        get
        {
            if (_instance == null) _instance = Object.FindObjectOfType<MasterAudio>();
            return _instance;
        }
    }

    public static bool MixerMuted { get; set; }

    public static bool PlaylistsMuted
    {
        get { return _playlistsMuted; }
        set
        {
            _playlistsMuted = value;
            PlaylistController.MuteAll(value);
        }
    }

    public static bool PlaySoundAndForget(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
    {
        return !string.IsNullOrEmpty(sType);
    }

    public static bool PlaySound3DAtTransformAndForget(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
    {
        return !string.IsNullOrEmpty(sType);
    }

    public static void StopBus(string busName)
    {
    }

    /// <summary>The playlist of that name; one that the (missing) prefab would have defined is made with a
    /// single song of the same name and no clip yet.</summary>
    public static Playlist GrabPlaylist(string playlistName)
    {
        Playlist playlist;
        if (!Playlists.TryGetValue(playlistName, out playlist))
        {
            playlist = new Playlist { playlistName = playlistName };
            playlist.MusicSettings.Add(new MusicSetting { songName = playlistName });
            Playlists[playlistName] = playlist;
        }
        return playlist;
    }

    public static void ChangePlaylistByName(string playlistControllerName, string playlistName)
    {
        PlaylistController.InstanceByName(playlistControllerName).ChangePlaylist(GrabPlaylist(playlistName));
    }

    public class Playlist
    {
        public string playlistName;
        public List<MusicSetting> MusicSettings = new List<MusicSetting>();
    }
}

public class MusicSetting
{
    public string songName;
    public AudioClip clip;
}
