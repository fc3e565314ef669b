/// <summary>
/// Wraps one callback: ExcuteSystem runs it if present, and after Disposs it does nothing.
/// </summary>
public class RalnerelCallbackAdapter
{
	public delegate void Callback();

	private Callback callback;

	public RalnerelCallbackAdapter(Callback callback)
	{
		this.callback = callback;
	}

	public void ExcuteSystem()
	{
		if (callback != null)
		{
			callback();
		}
	}

	public void Disposs()
	{
		callback = null;
	}
}
