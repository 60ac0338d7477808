/*
 * Drives background music and the tile-connect loop through two playlist controllers, and applies
 * the player's mute settings after each scene load. A world music clip is loaded from its region
 * bundle only when the playlist's first track has no clip, so later calls reuse that clip.
 * _currentWorldMusic remembers the last world track so that playback restarts from zero only when
 * the track changes. Menu, victory and defeat music leave _currentWorldMusic untouched.
 */
using Lorrorio.Core;
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class AudioManager : IndestructibleSingletonBehaviour<AudioManager>
{
    private string _currentWorldMusic;

    private string MUSIC_CARIBBEAN = "Music_Caribbean";
    private string MUSIC_DESERT = "Music_Desert";
    private string MUSIC_EMPIRE = "Music_Empire";
    private string MUSIC_MENU = "Music_Menu";
    private string MUSIC_VICTORY = "Music_Victory";
    private string MUSIC_DEFEAT = "Music_Defeat";
    private string MUSIC_CONTROLLER = "PlaylistController_Music";

    private string CONNECT_TILE_1 = "SFX_Tile_Connect_01_Loop";
    private string CONNECT_TILE_2 = "SFX_Tile_Connect_02_Loop";
    private string CONNECT_TILE_3 = "SFX_Tile_Connect_03_Loop";
    private string CONNECT_CONTROLLER = "PlaylistController_Connect";

    public void PlaySplashMusic()
    {
        if (MasterAudio.GrabPlaylist(MUSIC_CARIBBEAN).MusicSettings[0].clip == null)
        {
            MasterAudio.GrabPlaylist(MUSIC_CARIBBEAN).MusicSettings[0].clip = ContentProvider.Instance.LoadBundledAsset<AudioClip>(BundleDependencies.MusicBundleForRegion(RegionType.Caribbean), MUSIC_CARIBBEAN);
        }
        MasterAudio.ChangePlaylistByName(MUSIC_CONTROLLER, MUSIC_CARIBBEAN);
        // Recording Caribbean here means a later PlayCurrentWorldMusic in a Caribbean region keeps
        // the playback position instead of rewinding.
        _currentWorldMusic = MUSIC_CARIBBEAN;
    }

    public void PlayCurrentWorldMusic()
    {
        var currentRegion = DataManager.Instance.CurrentPlayer.Progression.CurrentRegion;

        // Caribbean and Desert have their own tracks; every other region value falls through to
        // the Empire track.
        var music = currentRegion == RegionType.Caribbean ? MUSIC_CARIBBEAN : currentRegion == RegionType.Desert ? MUSIC_DESERT : MUSIC_EMPIRE;
        if (MasterAudio.GrabPlaylist(music).MusicSettings[0].clip == null)
        {
            MasterAudio.GrabPlaylist(music).MusicSettings[0].clip = ContentProvider.Instance.LoadBundledAsset<AudioClip>(BundleDependencies.MusicBundleForRegion(currentRegion), music);
        }
        MasterAudio.ChangePlaylistByName(MUSIC_CONTROLLER, music);

        // Example: world music was Desert, then the menu played, and the region is still Desert,
        // so music equals _currentWorldMusic and the time is not reset; moving to Caribbean sets
        // the time to 0.
        if (music != _currentWorldMusic)
        {
            PlaylistController.InstanceByName(MUSIC_CONTROLLER).CurrentPlaylistSource.time = 0;
        }
        _currentWorldMusic = music;
    }

  public void PlayMenuMusic ()
  {
    MasterAudio.ChangePlaylistByName (MUSIC_CONTROLLER, MUSIC_MENU);
  }

  public void PlayVictoryMusic ()
    {
        MasterAudio.ChangePlaylistByName (MUSIC_CONTROLLER, MUSIC_VICTORY);
    }

  public void PlayDefeatMusic ()
    {
        MasterAudio.ChangePlaylistByName (MUSIC_CONTROLLER, MUSIC_DEFEAT);
    }

  public void PlayConnectTilesLoop (int intensity)
  {
    // Intensities other than 1, 2 or 3 change nothing, so whatever connect loop was playing keeps
    // playing.
    switch (intensity)
    {
      case 1:
                MasterAudio.ChangePlaylistByName (CONNECT_CONTROLLER, CONNECT_TILE_1);
        break;
      case 2:
                MasterAudio.ChangePlaylistByName (CONNECT_CONTROLLER, CONNECT_TILE_2);
        break;
      case 3:
                MasterAudio.ChangePlaylistByName (CONNECT_CONTROLLER, CONNECT_TILE_3);
        break;
    }
  }

  public void StopConnectTilesLoop ()
  {
    PlaylistController.InstanceByName(CONNECT_CONTROLLER).StopPlaylist();
  }

    /// <summary>
    /// Unity calls this after each scene load; the mute flags are the inverse of the player's music
    /// and SFX toggles, and nothing changes while the audio instance or current player is null.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        if (MasterAudio.Instance != null && DataManager.Instance.CurrentPlayer != null)
        {
            MasterAudio.PlaylistsMuted = !DataManager.Instance.CurrentPlayer.Tracking.MusicActivated;
            MasterAudio.MixerMuted = !DataManager.Instance.CurrentPlayer.Tracking.SFXActivated;
        }
    }
}
