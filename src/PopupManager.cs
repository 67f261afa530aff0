/*
 * Shows one popup at a time over a tappable dimmed blocker. Requests made while a popup is open
 * wait in a queue, and closing one shows the next after a short delay. Backdrop taps are passed to
 * the current popup's HandleBlockerTap. Each popup can ask for the coin and bux balances, and the
 * manager reorders its children so those labels draw above or below the blocker.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopupManager : FContainer
{
	private Blocker _blocker;

	private FContainer _blockerHolder;

	private CoinsLabel _coinsLabel;
	private BuxLabel _buxLabel;
	private FContainer _popupContainer;

	private Popup _currentPopup;

	/// <summary>
	/// Waiting popups; index 0 is shown next.
	/// </summary>
	private List<Popup> _popupsToShow = new List<Popup>();

	public bool hasLabels;

	public PopupManager(bool hasLabels)
	{
		this.hasLabels = hasLabels;

		// The initial child order is the blocker holder, then the labels if they are permanent,
		// then the popup container. ActuallyShowPopup reorders these with AddChildAtBack.
		AddChild(_blockerHolder = new FContainer());

		_coinsLabel = new CoinsLabel();
		_buxLabel = new BuxLabel();
		_coinsLabel.y = -Config.HALF_HEIGHT + Config.NAVBAR_HEIGHT + 3;
		_buxLabel.y = -Config.HALF_HEIGHT + Config.NAVBAR_HEIGHT - 6;

		if(hasLabels)
		{
			AddChild(_coinsLabel);
			AddChild(_buxLabel);
		}

		AddChild(_popupContainer = new FContainer());

		_blocker = new Blocker(_blockerHolder, 0.85f);
		_blocker.SignalRelease += HandleBlockerTap;
	}

	private void HandleBlockerTap(FButton button)
	{
		if (_currentPopup != null)
		{
			 _currentPopup.HandleBlockerTap();
		}
	}

	public void CloseCurrentPopup()
	{
		if (_currentPopup != null)
		{
			_currentPopup.Disable();
			// The popup is made untouchable before it closes, so it cannot take a second tap
			// during its close.
			_currentPopup.Close();
			_currentPopup = null;

			if(_popupsToShow.Count > 0)
			{
				// The next queued popup opens after a 0.2 delay, and the blocker stays up between
				// them. Only an empty queue hides the blocker and drops labels that are not
				// permanent.
				ActuallyShowPopup(_popupsToShow.Shift(), 0.2f);
			}
			else
			{
				_blocker.Hide();

				if(!hasLabels)
				{
					_coinsLabel.RemoveFromContainer();
					_buxLabel.RemoveFromContainer();
				}
			}

			FXPlayer.PanelSlideClosed();
		}
	}

	public void CloseThenShowPopup(Popup popup)
	{
		// The new popup is queued at the front before the close, so CloseCurrentPopup picks it up
		// straight away, ahead of earlier entries.
		if(_currentPopup != null)
		{
			// Inserting at the front before closing means CloseCurrentPopup shows this popup next,
			// ahead of anything already queued.
			ShowPopup(popup, true);
			CloseCurrentPopup();
		}
		else
		{
			ShowPopup(popup, false);
		}
	}

	public void ShowPopup(Popup popup)
	{
		ShowPopup(popup, false);
	}

	public void ShowPopup(Popup popup, bool shouldQueueAfterCurrentPopup)
	{
		// The manager reference is set before either showing or queueing, so buttons that close
		// through it work either way.
		popup.manager = this;

		if(_currentPopup == null)
		{
			ActuallyShowPopup(popup, 0);
		} 
		else
		{
			if(shouldQueueAfterCurrentPopup)
			{
				_popupsToShow.Insert(0, popup);
			}
			else
			{
				_popupsToShow.Add(popup);
			}
		}
	}

	private void ActuallyShowPopup(Popup popup, float delay) 
	{
		_blocker.Show();
		_popupContainer.AddChild(popup);
		_currentPopup = popup;
		_currentPopup.Show(delay);

		FXPlayer.PopupOpen();

		bool needsEitherLabel = popup.needsCoinsLabel || popup.needsBuxLabel;

		// Both flags take the same value, so a popup that asks for either balance gets both.
		bool needsCoinsLabel = needsEitherLabel;
		bool needsBuxLabel = needsEitherLabel;

		if(hasLabels)
		{
			if(needsCoinsLabel) 
			{
				// Moving the blocker holder to the back puts it behind the permanent labels,
				// keeping them bright above the dim. Otherwise the labels are pushed behind the
				// blocker.
				AddChildAtBack(_blockerHolder);

				if(!needsBuxLabel)
				{
					AddChildAtBack(_buxLabel);
				} 
			}
			else if(needsBuxLabel)
			{
				AddChildAtBack(_blockerHolder);
				AddChildAtBack(_coinsLabel);
			}
			else
			{
				AddChildAtBack(_coinsLabel);
				AddChildAtBack(_buxLabel);
			}
		}
		else // no labels, add what is needed...
		{
			if(needsCoinsLabel) 
			{
				AddChildAtBack(_coinsLabel);

				if(needsBuxLabel) 
				{
					AddChildAtBack(_buxLabel);
					_buxLabel.DoInstantUpdate();
				}
				else
				{
					_buxLabel.RemoveFromContainer();
				}


				// Each AddChildAtBack call goes behind the previous one, so the blocker ends up
				// behind the labels it just added.
				AddChildAtBack(_blockerHolder);
			}
			else if(needsBuxLabel)
			{
				AddChildAtBack(_buxLabel);
				AddChildAtBack(_blockerHolder);

				_coinsLabel.RemoveFromContainer();
			}
			else
			{
				_coinsLabel.RemoveFromContainer();
				_buxLabel.RemoveFromContainer();
			}

			// The balances are refreshed at once, without waiting to animate.
			_buxLabel.DoInstantUpdate();
			_coinsLabel.DoInstantUpdate();
		}
	}

	public bool IsShowing()
	{
		return (_currentPopup != null);
	}
	
	public Popup currentPopup { get { return _currentPopup; } }
	public CoinsLabel coinsLabel { get { return _coinsLabel; } }
	public BuxLabel buxLabel { get { return _buxLabel; } }
}
