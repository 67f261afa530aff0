using UnityEngine;

/// <summary>
/// The player's coin balance at the right edge; the shown number counts toward the balance each frame.
/// </summary>
public class CoinsLabel : FContainer
{
	private DualLabel _label;
	private float _shown = -1;

	public CoinsLabel()
	{
		AddChild(_label = new DualLabel(DZFonts.SMALL_BOLD, string.Empty, Color.white, DZColors.TEXT_SHADOW));
		_label.SetAnchor(1, 0.5f);
		x = Config.HALF_WIDTH - 4;
		ListenForUpdate(HandleUpdate);
	}

	protected virtual int GetValue()
	{
		return Core.playerData.coins;
	}

	protected virtual string GetSuffix()
	{
		return DZFonts.SPACE_COIN;
	}

	public void DoInstantUpdate()
	{
		SetShown(GetValue());
	}

	private void HandleUpdate()
	{
		float diff = GetValue() - _shown;
		if(diff != 0) SetShown(Mathf.Abs(diff) < 2 ? GetValue() : _shown + diff * 0.2f);
	}

	private void SetShown(float shown)
	{
		_shown = shown;
		_label.text = DZUtils.Commafy(((int)shown).ToString()) + GetSuffix();
	}
}
