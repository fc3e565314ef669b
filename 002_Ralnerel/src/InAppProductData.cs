/*
 * Plain record of one in-app product: id, type, OS, period, points, payment entries and linked
 * category and episode ids.
 */
using UnityEngine;

public class InAppProductData
{
	public string id;
	public string type;
	public bool use;
	public string os;
	public string title;
	public int period;
	public string usingUnit;
	public string[] categoryId;
	public string[] episodeId;
	public int point;
	public string[] paymentArr;


	public InAppProductData ()
	{
	}
}
