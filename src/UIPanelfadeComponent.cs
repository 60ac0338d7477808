/*
 * Starts hidden and turns its alpha tween on each time the object is enabled.
 */
using UnityEngine;

public class UIPanelfadeComponent : MonoBehaviour
{
  [SerializeField]
  private TweenAlpha _tweenAlpha;

  private void Start()
  {
    gameObject.SetActive(false);
  }

  private void OnEnable()
  {
    _tweenAlpha.enabled = true;
  }
}
