/*
 * Character face of a loot card. It extends the base character list item with shard-count labels,
 * a rarity banner and a press-and-hold shards tooltip. Init fills the base item and picks the
 * banner, and SetShards writes the counts. The tooltip is looked up by name on the first press and
 * then reused.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class GatchaLootCardCharacter : UIBaseCharacterListItem
{
	[SerializeField] UILabel _diffLabel;
	[SerializeField] UILabel _currentLabel;
	[SerializeField] UILabel _nextLabel;
	[SerializeField] UILabel _maxedLabel;

	[SerializeField] GameObject[] _rarityBanners;

	UICharacterShardsTooltipComponent _shardsTooltip;

	//--------------------------------------------------------------------------
	
	public void OnAwake()
	{
		_isClickEnabled = false;
	}

	//--------------------------------------------------------------------------

	public override void Init(Character c)
	{
		base.Init(c);

		SetRarity(c.Rarity);
	}

	//--------------------------------------------------------------------------

	public void SetShards(int shards, int current, int next)
	{
		_diffLabel.text = "x" + shards;

		_currentLabel.text = "" + current;
		_nextLabel.text = "/" + next;
		_maxedLabel.text = current.ToString();

		// next equal to int.MaxValue marks a maxed character, and only the maxed label is shown.
		// For example, SetShards(5, 40, int.MaxValue) shows "x5" and "40", with the "/next" label
		// hidden.
		bool maxed = (next == int.MaxValue);
		_currentLabel.gameObject.SetActive(!maxed);
		_nextLabel.gameObject.SetActive(!maxed);
		_maxedLabel.gameObject.SetActive(maxed);
	}

	//--------------------------------------------------------------------------

	public void SetRarity(RarityLevel r)
	{
		// Integer halving lets consecutive pairs of values share a banner: 0 and 1 pick banner 0,
		// 2 and 3 pick banner 1. Values of 4 or more give a v that no banner matches, so both
		// banners are hidden.
		int v = (int)r / 2;
		for (int i = 0; i < 2; i++ )
		{
			_rarityBanners[i].SetActive((i == v));
		}
	}

	//--------------------------------------------------------------------------

	public override void OnTooltipGesture(TooltipInfo tooltipInfo)
	{
		if (tooltipInfo.Pressed)
		{
			// A press cancels the pending click and opens the shared tooltip at the press
			// position. Release closes it only if it was ever found.
			DisableCurrentClick();

			if (_shardsTooltip == null)
			{
				// Looked up once by its registered name and cached for later presses.
				_shardsTooltip = RegisterComponent.GetComponent<UICharacterShardsTooltipComponent>("CharacterShardsTooltip");
			}

			_shardsTooltip.Open(_character, tooltipInfo.Position);
		}
		else if (_shardsTooltip != null)
		{
			_shardsTooltip.Close();
		}
		
	}

	//--------------------------------------------------------------------------

	public override void OnTooltipUpdate(TooltipInfo tooltipInfo)
	{
		if (_shardsTooltip != null)
		{
			// Scaling only happens while a tooltip has been resolved.
			TooltipHelper.SetScale(_shardsTooltip.Root, tooltipInfo);
		}
	}
}
