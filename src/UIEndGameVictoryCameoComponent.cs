/*
 * Animates one character's experience bar on the victory screen, one level at a time, from the
 * level and XP it had before the match to its current values. Init shows the previous state, and
 * StartAnim waits half a second and then tweens the bar. Each full bar reports a level-up to the
 * experience step, which calls back LevelUp, and NextLevelStep then restarts the bar from zero.
 * The step hears CameoDone when the bar stops or the rank's level cap is reached, and SkipToEnd
 * jumps straight to the final state.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Events;

public class UIEndGameVictoryCameoComponent : MonoBehaviour
{
	[SerializeField]
	private UITexture			_icon;
	[SerializeField]
	private UISprite			_rarityFrame;
	[SerializeField]
	private UISprite			_rarityBackground;
	[SerializeField]
	private UISprite			_factionIcon;
	[SerializeField]
	private UISlider			_xpSlider;
	[SerializeField]
	private UILabel				_xpLevel;
	[SerializeField]
	private UILabel				_levelLabel;
	[SerializeField]
	private UILabel				_powerLabel;
	[SerializeField]
	private Animator			_animator;
	[SerializeField]
	private GameObject 			_deadOverlayGO;
	[SerializeField]
	private float _sliderSpeed = 1.0f;
	[SerializeField]
	private LeanTweenType _sliderTweenType = LeanTweenType.easeInOutQuad;

	public UILabel LevelLabel;

	private Character _character;

	private int _currentLevel;
	private int _xpForNextLevel;
	private bool _levelUp;
	private bool _hasALevelUp;
	private int _lastDepth;
	private int	_levelCap;
	private bool _isCrewMember;
	
	private Task _task;

	private UIEndGameVictoryExperienceStep _experienceStep;

	public void	Init(UIEndGameVictoryComponent.VictoryCharacterInfos characterInfo, UIEndGameVictoryExperienceStep experienceStep)
	{
		_levelCap = DataManager.Instance.GameConfiguration.RewardsConfiguration.GetCharacterLevelCapForRank(DataManager.Instance.CurrentPlayer.Progression.Rank);
		_character = characterInfo.Character;
		_currentLevel = characterInfo.PreviousLevel;
		_xpForNextLevel = characterInfo.PreviousXpForNextLevel;
		// Only crew members whose level changed will play the level-up animation that SkipToEnd
		// has to skip.
		_hasALevelUp = (_currentLevel != _character.Level ) && characterInfo.IsCrewMember;

		_experienceStep = experienceStep;
		
		_icon.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, _character.Skin.CameoPortrait, typeof(Texture)) as Texture;
		_rarityFrame.spriteName = SpriteInfos.GetCardFrameForRarity(_character.Rarity);
		_rarityBackground.spriteName = SpriteInfos.GetCardBackgroundForRarity(_character.Rarity);
		_factionIcon.spriteName = _character.Profile.Faction.MediumIconName;

		if(LevelLabel != null)
		{
			LevelLabel.text = _character.Level.ToString();
		}
		
		if(_character.IsDead)
		{
			UpdateIconColor(0.5f);
		}

		_deadOverlayGO.SetActive(_character.IsDead);

        _isCrewMember = characterInfo.IsCrewMember;

	    // Non-crew characters show no XP, and StartAnim does nothing for them.
	    if (!_isCrewMember)
	    {
	        _xpSlider.gameObject.SetActive(false);
	        _xpLevel.gameObject.SetActive(false);
	    }
	    else if (IsLevelCapped())
	    {
	        SetHasMaxLevel();
	    }
	    else
	    {
	        float ratio = GetCurrentXpRatio();
	        _xpSlider.value = ratio;
	        _xpLevel.text = GetLevel();
	    }

	    UpdateInfos();
	}

	private void UpdateInfos()
	{
		_levelLabel.text = Localization.GetString("UI_Level_Abbr_loc") + " " + _currentLevel.ToString();
		// Power is computed for the displayed level, so it rises with each level step.
		_powerLabel.text = Localization.GetString("UI_Power_Abbr_loc") + " " + _character.GetTotalPowerForLevel(_currentLevel).ToString();
	}
	
	public void StartAnim()
	{
        if(_isCrewMember)
            _task = new Task(Execute(), true);
	}
	
	public void	SkipToEnd()
	{
		MasterAudio.StopBus(VictoryAudio.BusCharacterXP);
		MasterAudio.StopBus(VictoryAudio.BusCharacterLevel);

		if(_task != null)
			_task.Stop();

		LeanTween.cancel(this.gameObject);
		
		// The Skip trigger is set only when a level-up animation could have played.
		if(_hasALevelUp)
		{
			_animator.SetTrigger("Skip");
		}
		_currentLevel = _character.Level;
		_xpForNextLevel = _character.XpForNextLevel;
		
		if(IsLevelCapped())
		{
			SetHasMaxLevel();
			_experienceStep.CameoDone();
		}
		else
		{
			_xpSlider.value = GetCurrentXpRatio();
			_xpLevel.text = GetLevel();
		}
	}

	private string GetLevel()
	{
		return Localization.GetString("UI_EndMatch_CharacterLevel_loc") + " " +  _currentLevel.ToString();
	}

	private float GetCurrentXpRatio()
	{
		// The ratio is the filled share of the current level: if that level needs 200 XP and 50
		// remain, it is 150 / 200 = 0.75.
		int xpForCurrentLevel = DataManager.Instance.DesignConfiguration.GetXpForNextLevel(_currentLevel);
		int currentXp = xpForCurrentLevel - _xpForNextLevel;
		
		return (float)currentXp / (float)xpForCurrentLevel;
	}

	private bool IsLevelCapped()
	{
		return (_currentLevel >= _levelCap);
	}
	
	private void SetHasMaxLevel()
	{
		_xpSlider.value = 1f;
		_xpLevel.text = GetLevel();
	}

	private IEnumerator Execute()
	{
		if(IsLevelCapped())
		{
			SetHasMaxLevel();
			_experienceStep.CameoDone();
		}
		else
		{
			float ratio = GetCurrentXpRatio();

			_xpSlider.value = ratio;
			_xpLevel.text = GetLevel();
			yield return new WaitForSeconds(0.5f);
				UpdateXp(ratio);
			yield return null;
		}
	}

	/// <summary>
	/// Once the new level reaches the cap, the bar stays full and the cameo reports done before the
	/// level-up. Otherwise it waits a second and starts the next level from an empty bar.
	/// </summary>
	private	IEnumerator NextLevelStep()
	{
		if(IsLevelCapped())
		{
			SetHasMaxLevel();
			_experienceStep.CameoDone();
			yield return new WaitForSeconds(1f);
			_experienceStep.CameoLevelUpDone();
		}
		else
		{
			_xpSlider.value = 1f;
			_xpLevel.text = GetLevel();
			yield return new WaitForSeconds(1f);
			
			_experienceStep.CameoLevelUpDone();
			_icon.depth = _lastDepth;
			
			UpdateXp(0f);
		}
	}

	private void	UpdateXp(float from)
	{
		float to;
		// While the character's real level is above the displayed one, the bar fills to 1 and a
		// level-up follows; otherwise it stops at the final XP ratio.
		if(_character.Level > _currentLevel)
		{
			to = 1f;
			_levelUp = true;
		}
		else
		{
			_xpForNextLevel = _character.XpForNextLevel;
			to = GetCurrentXpRatio();
			_levelUp = false;
		}
		
		SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, VictoryAudio.SFX_CharacterXP);
		sfxEvent.SendSFXEvent();

		// Compute duration of one level bar based on speed
		float duration = (to - from) * _sliderSpeed;
		
		// Duration scales with the span, so a bar going from 0.25 to 1 with _sliderSpeed 1 takes
		// 0.75 seconds.
		LeanTween.value(this.gameObject, UpdateXpSlider, from, to, duration).setEase(_sliderTweenType).setOnComplete(OnXpSliderTweenCompleted);
	}
	
	private void	UpdateXpSlider(float v)
	{
		_xpSlider.value = v;
	}
	
	public void LevelUp()
	{
		_lastDepth = _icon.depth;
		// Lifts the icon 20 depth levels above its neighbours during the level-up animation; the
		// uncapped branch of NextLevelStep restores the saved depth.
		_icon.depth = _lastDepth + 20;
		
		_currentLevel++;
		UpdateInfos();
		
		_animator.SetTrigger("LevelUp");

		_task = new Task(NextLevelStep(), true);
	}

    public void PlayLevelUpSFX()
    {
		MasterAudio.StopBus(VictoryAudio.BusCharacterXP);
        SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, VictoryAudio.SFX_CharacterLevel);
		sfxEvent.SendSFXEvent();
    }

	private void OnXpSliderTweenCompleted()
	{
		MasterAudio.StopBus(VictoryAudio.BusCharacterXP);

		if(_levelUp)
		{
			// A full bar reports a level-up instead of CameoDone and passes this cameo along.
			_experienceStep.CameoLevelUp(this);
		}
		else
		{
			_experienceStep.CameoDone();
		}
	}

	public void UpdateIconColor(float v)
	{
		_icon.color = new Color(v, v, v);
	}
}
