/*
 * Shows a skill description tooltip at a screen-relative click position. Show works out whether
 * the skill is unlocked for the character and formats the text through SkillHelper. It then
 * stretches the background, places the panel through TooltipHelper and activates itself. Show and
 * Hide send SkillTooltipOpenedEvent and SkillTooltipClosedEvent on the default Messenger so other
 * UI can react to the tooltip.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;

public class UISkillTooltipComponent : MonoBehaviour
{
    [SerializeField]
    private UIPanel _rootPanel;

    [SerializeField]
    private UISprite _tooltipBackground;

    [SerializeField]
    private UIStretch _uiStretch;

    [SerializeField]
    private UILabel _label;

    private bool _isFocus;

    private int _level;

    private int _skillUnlockLevel;

    private bool _skillUnlocked = true;

    private bool _characterOwned;

    private void Start()
    {
        Hide();
    }

    public void Show(Character character, Skill skill, bool isFocus, int level, bool characterOwned, Vector2 clickPosition)
    {
        // The first character-level requirement is the unlock level. Example: a requirement of 5
        // with a level-3 character leaves the skill locked. With a null character or no
        // requirements, _skillUnlockLevel and _skillUnlocked keep the values from the previous
        // call (0 and true at first).
        if(character != null && skill.SkillLevelsInfo.CharacterLevelRequirements.Count > 0)
        {
            _skillUnlockLevel = skill.SkillLevelsInfo.CharacterLevelRequirements[0];
            _skillUnlocked = skill.SkillLevelsInfo.CharacterLevelRequirements.Count > 0 && !(character.Level < _skillUnlockLevel);
        }

        _isFocus = isFocus;
        _level = level;
        _characterOwned = characterOwned;
        // The unlock level is passed only when the character is not owned or the skill is still
        // locked; otherwise -1 is passed.
        _label.text = SkillHelper.GetSkillFormatted(skill, _level, _isFocus, !_characterOwned || !_skillUnlocked ? _skillUnlockLevel : -1);
        _uiStretch.Stretch ();

        // Vector2.zero means the tooltip keeps its current position.
        if (clickPosition != Vector2.zero)
        {
            UpdatePosition(clickPosition);
        }

        gameObject.SetActive(true);

        // Notify about skill tooltip opened, so we dont show loot bags at the same time
        Messenger.Default.Send(new SkillTooltipOpenedEvent());
    }

    public void Hide()
    {
        // Sends the closed event only when the tooltip was actually shown, so repeated Hide calls
        // do not send duplicate events.
        if (gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
            // Notify about skill tooltip closed, so we can show loot bags if necessary
            Messenger.Default.Send(new SkillTooltipClosedEvent());
        }
    }

    private void UpdatePosition(Vector2 position)
    {
        _rootPanel.transform.localPosition = TooltipHelper.UpdateLocalPosition(position, _rootPanel.width, _rootPanel.height, _tooltipBackground.width, _tooltipBackground.height);
    }
}
