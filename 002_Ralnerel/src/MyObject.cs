public class MyObject 
{
	/// <summary>
	/// Only the two-argument constructor sets this, so the parameterless one leaves it null.
	/// </summary>
	public string epName{get; private set;}
	public int myID; 
	public MyObject() {}
	public MyObject(int i, string ep) 
	{
		myID = i;
		epName = ep;
	}
}
