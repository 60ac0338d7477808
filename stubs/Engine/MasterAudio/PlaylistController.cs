// Stand-in for Dark Tonic's Master Audio plug-in: a playlist controller, made on first use by name, that
// holds the playlist it plays on its audio source.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one controller per name, making a persistent object with an AudioSource when the name is
/// new or its controller destroyed; ChangePlaylist loops the first song's clip.
/// </summary>
public class PlaylistController : MonoBehaviour
{
    private static readonly Dictionary<string, PlaylistController> Controllers = new Dictionary<string, PlaylistController>();

    private AudioSource _source;
    private MasterAudio.Playlist _playlist;

    public AudioSource CurrentPlaylistSource
    {
        get
        {
            if (_source == null) _source = GetComponent<AudioSource>() ?? gameObject.AddComponent<AudioSource>();
            return _source;
        }
    }

    public static PlaylistController InstanceByName(string playlistControllerName)
    {
        PlaylistController controller;
        if (Controllers.TryGetValue(playlistControllerName, out controller) && controller != null) return controller;
        var go = new GameObject(playlistControllerName);
        Object.DontDestroyOnLoad(go);
        go.AddComponent<AudioSource>();
        controller = go.AddComponent<PlaylistController>();
        Controllers[playlistControllerName] = controller;
        return controller;
    }

    public void StopPlaylist()
    {
        CurrentPlaylistSource.Stop();
    }

    internal void ChangePlaylist(MasterAudio.Playlist playlist)
    {
        _playlist = playlist;
        var source = CurrentPlaylistSource;
        source.Stop();
        source.clip = playlist.MusicSettings.Count > 0 ? playlist.MusicSettings[0].clip : null;
        source.loop = true;
        source.mute = MasterAudio.PlaylistsMuted;
        source.Play();
    }

    internal static void MuteAll(bool muted)
    {
        foreach (var controller in Controllers.Values)
        {
            if (controller != null) controller.CurrentPlaylistSource.mute = muted;
        }
    }
}
