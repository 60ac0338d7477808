/*
 * In Awake, builds a child widget with a collider sized to the panel and raises FullScreenInput
 * when a short tap lands anywhere on it.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(UIPanel))]
public class UIFullScreenInputComponent : MonoBehaviour
{
	/// <summary>
	/// Starts with an empty handler, so raising the event needs no null check.
	/// </summary>
	public event Action FullScreenInput = ()=>{};
  private float _tapStartTime;

  public void Awake()
  {
    GameObject widgetGO = new GameObject("Widget");
    widgetGO.ReParent(gameObject);

    BoxCollider collider = widgetGO.AddComponent<BoxCollider>();
    UIWidget widget = widgetGO.AddComponent<UIWidget>();
    UIStretch stretch = widgetGO.AddComponent<UIStretch>();
    UIEventTrigger eventTrigger = widgetGO.AddComponent<UIEventTrigger>();

    stretch.style = UIStretch.Style.Both;
    stretch.Stretch();
    // Sized from the panel once in Awake; later panel resizes do not update the collider.
    collider.size = new Vector3(GetComponent<UIPanel>().width, GetComponent<UIPanel>().height, 1f);
    collider.center = new Vector3(0, 0, -5f);

    EventDelegate.Add(eventTrigger.onPress, OnPress );
    EventDelegate.Add(eventTrigger.onRelease, OnRelease );
  }

  public void OnPress()
  {
    _tapStartTime = Time.time;
  }

  public void OnRelease()
  {
    // Only a press shorter than TooltipPressDelay counts as a tap; longer presses are ignored.
    if (Time.time - _tapStartTime < DataManager.Instance.GameConfiguration.UIConfiguration.TooltipPressDelay)
    {
      _tapStartTime = 0;
      OnFullScreenInput();
    }
  }

  private void OnFullScreenInput()
  {
  	FullScreenInput();
  }
}
