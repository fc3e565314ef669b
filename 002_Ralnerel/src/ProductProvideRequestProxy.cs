/// <summary>
/// Base for sending a product id and receipt onward: subclasses implement Request and report back
/// through OnRequestComplete, which raises onRequestFinish.
/// </summary>
public abstract class ProductProvideRequestProxy {
	public delegate void OnRequestFinish (bool success);
	public OnRequestFinish onRequestFinish;

	public abstract void Request (string productId, string receipt);

	protected virtual void OnRequestComplete(bool success){
		if (onRequestFinish != null) {
			onRequestFinish (success);
		}
	}
}
