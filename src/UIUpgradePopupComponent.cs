/*
 * Shows a popup around an upgraded gear card and reports when it opens and closes. Open must run
 * first: it reparents the card under the anchor, looks up the shared gear tooltip and plays the
 * completion sound. ShowTooltip and Hide rely on the tooltip that Open looked up. Close returns
 * the card to the WorldUI pool and hides the popup.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class UIUpgradePopupComponent : MonoBehaviour {
    [SerializeField]
    Transform _targetAnchor;
    [SerializeField]
    Animator _animator;

    /// <summary>
    /// Both events start with empty handlers, so raising them needs no null check.
    /// </summary>
    public event System.Action UpgradePopupOpened = () => {};
    public event System.Action<Gear, Lorrorio.SabersEdge.Data.Character> UpgradePopupClosed = (a, b) => {};

    UIGearCardTooltipComponent _tooltip;
    UIUpgradeMaterialComponent _upgradedGear;

    public void Open(UIUpgradeMaterialComponent upgradedGear) {
        _upgradedGear = upgradedGear;
        _upgradedGear.SetAnimatorEnabled(false);
        _upgradedGear.transform.parent = _targetAnchor;
        // The tooltip is looked up on every Open. ShowTooltip and Hide use it, so they must not
        // run before the first Open.
        _tooltip = RegisterComponent.GetComponent<UIGearCardTooltipComponent>("GearTooltip");

        var sfx = new Lorrorio.SabersEdge.Events.SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, FusionAudio.SFX_Completed);
        sfx.SendSFXEvent();

        UpgradePopupOpened();
        new Lorrorio.Core.Task(ToggleTooltip());
    }

    public void ShowTooltip() {
        _tooltip.Open(_upgradedGear.Gear.WeaponType, _upgradedGear.Gear.RarityLevel, Vector2.zero);
        _tooltip.SetPosition(new Vector2(0, -130));
    }

    /// <summary>
    /// Activates the popup one frame after Open returns, not during the Open call itself.
    /// </summary>
    private IEnumerator ToggleTooltip() {
		yield return null;
		gameObject.SetActive(true);
	}

    public void Hide() {
        _tooltip.Close();
        // This only fires the animator's "Close" trigger. The card is detached and the object
        // deactivated only in Close.
        _animator.SetTrigger("Close");
    }

    public void Close() {
        // The event is raised while the card is still attached, so listeners get its gear and
        // owner. The field is then cleared so a repeated Close skips this block. The card is
        // despawned only if the WorldUI pool still holds it as spawned.
        if (_upgradedGear != null) {
            UpgradePopupClosed(_upgradedGear.Gear, _upgradedGear.OwnerCharacter);

            _upgradedGear.ToggleUpgradeFX(false);
            if (PoolManager.Pools[Pools.WorldUI].IsSpawned(_upgradedGear.transform)) {
                PoolManager.Pools[Pools.WorldUI].Despawn(_upgradedGear.transform);
            }
            _upgradedGear = null;
        }
        gameObject.SetActive(false);
    }
}
