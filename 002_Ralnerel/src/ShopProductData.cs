/*
 * Describes one shop product: sale and availability flags, an integer type, and display texts and
 * language as strings.
 */
using P31SimpleJsonForCS;

public struct ShopProductData 
{
    public bool isSale;
    public bool isServiceEnable;
    public int type;
    public string productId;
    public string gradeText;
    public string miniTitle;
    public string fullTitle;
    public string saleText;
    public string priceText;
    public string salePriceText;
    public string lang;
}
