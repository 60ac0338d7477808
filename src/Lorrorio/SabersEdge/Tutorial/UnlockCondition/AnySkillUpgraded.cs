/*
 * Unlocks after a skill upgrade event arrives while the component is alive; any event sent before
 * Start is missed.
 */
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;

namespace Lorrorio.SabersEdge.Tutorial.UnlockCondition
{
    public class AnySkillUpgraded : BaseUnlockCondition
    {
        private bool _skillUpgraded;

        private void Start()
        {
            _skillUpgraded = false;
            Messenger.Default.Register<CharacterSkillUpgradedEvent>(this, OnSkillUpgraded);
        }

        private void OnDestroy()
        {
            Messenger.Default.Unregister<CharacterSkillUpgradedEvent>(this, OnSkillUpgraded);
        }

        /// <summary>
        /// Sets the flag for good and sends an OnShowTutorialEvent.
        /// </summary>
        private void OnSkillUpgraded(object evt)
        {
            _skillUpgraded = true;
            Messenger.Default.Send<OnShowTutorialEvent>(new OnShowTutorialEvent());
        }

        public override bool Test()
        {
            return _skillUpgraded;
        }
    }
}
