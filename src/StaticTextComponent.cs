/*
 * A camera-facing label next to a character, showing either health as amount over max or a defence
 * bonus with an icon. Max, IsOpponent and IsHealthText must be set before Start. Start uses them
 * to find its labels, fill the text and place itself, then hides the object until the camera
 * enters tactical view.
 */
using System;
using System.Linq;
using UnityEngine;
using Lorrorio.SabersEdge.Events;
using Lorrorio.Localization;
using Lorrorio.AssetBundles;

public class StaticTextComponent : MonoBehaviour
{
	private UnityEngine.Camera _stageCamera;

	private UILabel _label;
	private UILabel _subLabel;
	private UISprite _defenceSprite;

	private int _amount;
	private int _max;

	private bool _isOpponent;
	private bool _isHealthText;

	public int Max
	{
		set
		{
			_max = value;
		}
		get
		{
			return _max;
		}
	}

	public bool IsOpponent
	{
		set
		{
			_isOpponent = value;

		}
		get
		{
			return _isOpponent;
		}
	}

	public bool IsHealthText
	{
		set
		{
			_isHealthText = value;
		}
	}

	private void Start()
	{
		gameObject.layer = LayerMask.NameToLayer("Tactical");

		UILabel[] labels = GetComponentsInChildren<UILabel>();
		foreach (UILabel label in labels)
		{
			// Any label whose name contains SUB becomes the sub label. Every other label becomes
			// the main one, with the last one found winning.
			if (label.name.ToUpper().Contains("SUB"))
			{
				_subLabel = label;
				_subLabel.gameObject.layer = LayerMask.NameToLayer("Tactical");
			}
			else
			{
				_label = label;
				_label.gameObject.layer = LayerMask.NameToLayer("Tactical");
			}
		}
		_defenceSprite = GetComponentInChildren<UISprite>();
		_defenceSprite.enabled = _isHealthText ? false: _amount > 0;

		_stageCamera = GameObject.Find ("StageCamera").camera;

		//Update Delta Amount
		UpdateAmount (_isHealthText ? _max : 0);

		// Update text
		SetText();

		ECameraEvents.TacticalViewEvent += Activate;
		ECameraEvents.OutroViewEvent += Deactivate;
		
		gameObject.SetActive(false);

		// For the player's health text, x is -0.5 and z is 0. For an opponent's defence text, x is
		// 1.15 times 0.5 times -1 = -0.575 and z is 0.4.
		transform.localPosition = new Vector3((_isHealthText ? -1 : 1.15f) * 0.5f * (_isOpponent ? -1 : 1), 0.5f, (_isHealthText ? 0.0f : 0.4f) * (_isOpponent ? 1 : -1));
		transform.localEulerAngles = Vector3.zero;
		transform.localScale = new Vector3 (0.005f, 0.005f, 0.005f);
	}
	
	private void OnDestroy()
	{		
		ECameraEvents.TacticalViewEvent -= Activate;
		ECameraEvents.OutroViewEvent -= Deactivate;
	}

	private void Update()
	{
		transform.LookAt(transform.position + _stageCamera.transform.rotation * Vector3.forward,
		                 _stageCamera.transform.rotation * Vector3.up);
	}

	public void SetText()
	{
		if (_label == null)
		{
			_label = GetComponentInChildren<UILabel>();
		}

		_label.color = ColorConverter.HexToRGB("FFFFFFFF");
		_label.effectColor = ColorConverter.HexToRGB("000000BA");

		_subLabel.color = _isHealthText ? ColorConverter.HexToRGB("FFFFFFFF") : ColorConverter.HexToRGB("15F3FFFF");
		_subLabel.effectColor = ColorConverter.HexToRGB("000000BA");

		_label.effectDistance = new Vector2(5,5);
		_subLabel.effectDistance = new Vector2(3,3);

		if (!_isHealthText)
		{
			_subLabel.fontSize = 96;
		}
	}	
	
	/// <summary>
	/// Must not run before Start has found both labels. Health 30 of 50 shows 30 and /50; a defence
	/// of 5 shows only +5, with its sprite.
	/// </summary>
	public void UpdateAmount(int newAmount)
	{
		_amount = newAmount;
		if (_amount == 0)
		{
			_label.text = string.Empty;
			_subLabel.text = string.Empty;
		}
		else
		{
			_label.text = _isHealthText ? string.Empty + _amount : string.Empty;
			_subLabel.text = _isHealthText ? "/" + _max : "+" + _amount;
		}
		_defenceSprite.enabled = _isHealthText ? false : _amount > 0;
	}	

	private void Activate (bool topDown)
	{	
		// Shown only for the top-down tactical view; any other view from this event hides it.
		gameObject.SetActive (topDown);
	}

	private void Deactivate ()
	{	
		gameObject.SetActive (false);
	}


}
