using System.Collections.Generic;

/// <summary>
/// Shows queued toasts at the top of the screen one at a time: each slides down, waits, and slides away.
/// </summary>
public class ToastManager : FContainer
{
	private List<Toast> _queue = new List<Toast>();
	private Toast _current;

	public void QueueToast(Toast toast)
	{
		_queue.Add(toast);
		if(_current == null) ShowNext();
	}

	private void ShowNext()
	{
		if(_queue.Count == 0)
		{
			_current = null;
			return;
		}
		_current = _queue.Shift();
		float top = Config.HALF_HEIGHT + Config.TOAST_HEIGHT / 2;
		_current.y = top;
		AddChild(_current);
		Go.to(_current, 0.3f, new TweenConfig().y(top - Config.TOAST_HEIGHT).onComplete((t) => {
			Go.to(_current, 0.3f, new TweenConfig().setDelay(_current.duration).y(top).removeWhenComplete().onComplete((t2) => ShowNext()));
		}));
	}
}
