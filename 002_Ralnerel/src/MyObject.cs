public class MyObject 
{
	/// <summary>
	/// Set by the two-argument constructor and by XmlParser when it reads a record back.
	/// </summary>
	public string epName{get; set;}
	public int myID; 
	public MyObject() {}
	public MyObject(int i, string ep) 
	{
		myID = i;
		epName = ep;
	}
}
