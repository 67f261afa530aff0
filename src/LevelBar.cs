/*
 * Draws a level meter: a border sprite chosen by slot count, plus one dash sprite per lit slot,
 * all inside barContainer and centred on x 0. The constructor fixes the slot width. SetupDashes
 * must run before PrepForShow and ShowLastDash, which hide and then fade in the newest dash.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A bordered bar of dashCount slots; SetupDashes lights the first slots in the given colours.
/// </summary>
public class LevelBar : FContainer
{
	public FContainer barContainer;
	public FSprite borderSprite;
	public Vector2 dashOffset;
	public float totalWidth;

	private float _step;
	private List<FSprite> _dashes = new List<FSprite>();

	public LevelBar(int dashCount)
	{
		AddChild(barContainer = new FContainer());
		// Slots are 10 wide until that would pass 100 in total: 5 slots give 10 each (50 total),
		// while 20 give 5 each (100 total).
		_step = Mathf.Min(10f, 100f / dashCount);
		totalWidth = _step * dashCount;
		dashOffset = new Vector2(-totalWidth / 2, 5.5f);
		barContainer.AddChild(borderSprite = new FSprite("UI/Stats/LevelBar_" + dashCount));
		borderSprite.width = totalWidth + 4;
		borderSprite.height = 10;
		borderSprite.y = dashOffset.y;
	}

	public void SetupDashes(List<DashData> dashDatas)
	{
		for(int i = 0; i < dashDatas.Count; i++)
		{
			FSprite dash = new FSprite("UI/Stats/LevelDash");
			dash.SetAnchor(0, 0.5f);
			// Each dash is one unit narrower than its slot, leaving a gap.
			dash.width = _step - 1;
			dash.height = 6;
			dash.SetPosition(dashOffset.x + i * _step, dashOffset.y);
			dash.color = dashDatas[i].color;
			barContainer.AddChild(dash);
			_dashes.Add(dash);
		}
	}

	public void PrepForShow()
	{
		_dashes[_dashes.Count - 1].alpha = 0;
	}

	public void ShowLastDash()
	{
		Go.to(_dashes[_dashes.Count - 1], 0.4f, new TweenConfig().alpha(1));
	}

	/// <summary>
	/// Above the start of every fifth slot.
	/// </summary>
	public Vector2 GetLabelPos(int index)
	{
		return new Vector2(dashOffset.x + index * 5 * _step, dashOffset.y + 9);
	}
}
