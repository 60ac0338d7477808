/*
 * Completes a step when a configured button is clicked. _type picks how the object behind the
 * _buttonComponent key is reached and which click hook is used. OnEnable attaches ButtonClicked,
 * and OnDisable repeats the same lookup to detach it, so both must resolve the same object.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionPressButton : SuccessConditionBase
    {
        [SerializeField]
        private string _buttonComponent;

        [SerializeField]
        private ButtonType _type;

        /// <summary>
        /// Selects the lookup path in OnEnable and OnDisable; a value with no case does nothing.
        /// </summary>
        private enum ButtonType
        {
            Gear,
            EquipBest,
            RarityUpgrade,
            Other
        }

        private void OnEnable()
        {
            switch (_type)
            {
                // Gear slots expose a C# event rather than a button, so ButtonClicked is added to
                // OnGearSlotSelected directly.
                case ButtonType.Gear:
                    UIGearSlotCardComponent gearButton = RegisterComponent.GetComponent<UIGearSlotCardComponent>(_buttonComponent);
                    gearButton.OnGearSlotSelected += ButtonClicked;
                    break;
                // The clickable part is the child named Button_Bg under the registered object.
                case ButtonType.EquipBest:
                    {
                        // A wrapper around ButtonClicked is needed because onClick holds
                        // EventDelegate entries, not plain actions.
                        EventDelegate del = new EventDelegate(ButtonClicked);
                        GameObject button = RegisterComponent.GetGameObject(_buttonComponent).transform.FindChild("Button_Bg").gameObject;
                        button.GetComponent<UIButton>().onClick.Add(del);
                        break;
                    }
                // Same as EquipBest, except that the child is named Button.
                case ButtonType.RarityUpgrade:
                    {
                        EventDelegate del = new EventDelegate(ButtonClicked);
                        GameObject button = RegisterComponent.GetGameObject(_buttonComponent).transform.FindChild("Button").gameObject;
                        button.GetComponent<UIButton>().onClick.Add(del);
                    }
                    
                    break;
                // Uses a UIButton on the registered object itself and falls back to the first one
                // found among its children.
                case ButtonType.Other:
                    {
                        EventDelegate del = new EventDelegate(ButtonClicked);
                        GameObject button = RegisterComponent.GetGameObject(_buttonComponent);
                        UIButton uiButton = button.GetComponent<UIButton>();
                        if(uiButton == null)
                        {
                            uiButton = button.GetComponentInChildren<UIButton>();
                        }
                        uiButton.onClick.Add(del);
                        break;
                    }
                default:
                    break;
            }
        }

        private void OnDisable()
        {
            switch (_type)
            {
                // Unsubscribing a method group matches the same method on the same instance, so
                // this removes the handler that OnEnable added.
                case ButtonType.Gear:
                    UIGearSlotCardComponent gearButton = RegisterComponent.GetComponent<UIGearSlotCardComponent>(_buttonComponent);
                    gearButton.OnGearSlotSelected -= ButtonClicked;
                    break;
                case ButtonType.EquipBest:
                    {
                        EventDelegate del = new EventDelegate(ButtonClicked);
                        GameObject button = RegisterComponent.GetGameObject(_buttonComponent).transform.FindChild("Button_Bg").gameObject;
                        button.GetComponent<UIButton>().onClick.Remove(del);
                        break;
                    }
                case ButtonType.RarityUpgrade:
                    {
                        EventDelegate del = new EventDelegate(ButtonClicked);
                        GameObject button = RegisterComponent.GetGameObject(_buttonComponent).transform.FindChild("Button").gameObject;
                        button.GetComponent<UIButton>().onClick.Remove(del);
                        break;
                    }
                // Mirrors the fallback in OnEnable so that the same UIButton is found.
                case ButtonType.Other:
                    {
                        EventDelegate del = new EventDelegate(ButtonClicked);
                        GameObject button = RegisterComponent.GetGameObject(_buttonComponent);
                        UIButton uiButton = button.GetComponent<UIButton>();
                        if (uiButton == null)
                        {
                            uiButton = button.GetComponentInChildren<UIButton>();
                        }
                        uiButton.onClick.Remove(del);
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// The single target for every button type, whether it is reached through an event or
        /// through a click list.
        /// </summary>
        private void ButtonClicked()
        {
            Finish();
        }
    }
}
