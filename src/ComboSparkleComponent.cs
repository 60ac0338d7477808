/*
 * Flies a combo sparkle from its current position to a target over 0.6 s, then spawns an
 * activation flash, returns itself to the VFX pool and starts the tactical camera's combo effect.
 * An end-of-combo sparkle also plays the flame sound and the combo UI animation. Other sparkles
 * with a Cameo set send the ComboFXEvent that CameoFlameComponent uses to light that character's
 * cameo. MoveSpark starts each flight, and Start caches the camera manager used when a flight
 * ends.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using PathologicalGames;
using UnityEngine;

public class ComboSparkleComponent : MonoBehaviour
{
    private const float kMoveLenght = .6f;

    public CameoComponent Cameo;
    public bool EndCombo;
    public int ComboFaces;
    public float ComboBonus;
    public Lorrorio.SabersEdge.Data.AbilityType AbilityType;

    /// <summary>
    /// -1 means idle; MoveSpark sets it to 0, and Update adds elapsed seconds until it reaches
    /// kMoveLenght.
    /// </summary>
    private float _lerpSparkleMove = -1;
    private CameraManager _cameraManager;
    public Vector3 SparkleStart = Vector3.zero;
    public Vector3 SparkleEnd = Vector3.zero;

    #region Monobehaviour Functions

    private void Start()
    {
        GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        _cameraManager = gameplayManager.CameraManager;
    }

    private void Update()
    {
        if (_lerpSparkleMove >= 0)
        {
            _lerpSparkleMove += Time.deltaTime;
            // Lerp clamps its factor to 1, so an overshooting last frame still lands exactly on
            // SparkleEnd; at 60 fps, about 36 frames cover the 0.6 s.
            transform.position = Vector3.Lerp(SparkleStart, SparkleEnd, _lerpSparkleMove / kMoveLenght);

            if (_lerpSparkleMove >= kMoveLenght)
            {
                Transform flashTransform = PoolManager.Pools[Pools.VFXSpecial].Spawn(Props.Combo_Character_FX_SparkleActivation, this.transform.parent);
                flashTransform.localPosition = transform.localPosition;
                flashTransform.localRotation = Quaternion.identity;
                // The flash goes back to the pool 5 s after it spawns.
                PoolManager.Pools[Pools.VFXSpecial].Despawn(flashTransform, 5f);

                PoolManager.Pools[Pools.VFXSpecial].Despawn(transform);
                // Reset right after the self-despawn so a reused instance stays idle until its
                // next MoveSpark.
                _lerpSparkleMove = -1;

                TacticalCameraComponent tacticalCam = _cameraManager.TacticalCamera;
                if (EndCombo)
                {
                    SFXEvent sfxEvent = new SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, "Combo_Flames");
                    sfxEvent.SendSFXEvent();
                    // True when the combo faces equal the encounter's full party count, e.g. 4 of
                    // 4; this is passed to the combo UI animation.
                    bool allCharactersFlamed = ComboFaces == RegisterComponent.GetComponent<GameplayManager>("GameplayManager").StageManager.PlayerManager.GetFullPlayerPartyCountForEncounter();
                    tacticalCam.StartCombo(tacticalCam.FXColor);
                    _cameraManager.PlayComboUIAnim("combo_loc_id", AbilityType, allCharactersFlamed, ComboBonus);
                }
                else
                {
                    tacticalCam.StartCombo();
                }

                // Only sparkles that do not end the combo light a cameo flame.
                if (Cameo != null && !EndCombo)
                {
                    Messenger.Default.Send(new ComboFXEvent(FXEventType.Started, Cameo.CharComp.Character, tacticalCam.FXColor, AbilityType));
                }
            }
        }

    }

    #endregion

    public void MoveSpark(Vector3 pos)
    {
        SparkleStart = transform.position;
        SparkleEnd = pos;
        _lerpSparkleMove = 0;
    }
}
