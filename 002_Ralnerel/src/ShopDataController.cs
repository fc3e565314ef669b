/*
 * Builds the list of shop items for the current platform and language from the shop XML asset.
 * Parsing keeps only shop nodes whose lowercased os attribute equals the runtime platform and
 * turns each product child into a ShopProductData, deciding along the way whether it is on sale.
 * The getters then read that list by position or by product id, and return an empty
 * ShopProductData when nothing matches.
 */
using System.Collections.Generic;

using System.Xml;

using UnityEngine;

public class ShopDataController
{
    List<ShopProductData> shopDataList = new List<ShopProductData>();

    public ShopDataController()
    {
    }

    TextAsset GetTextAsset()
    {
        // The asset name joins DLA_S and the service language. When that asset is missing, the
        // service's default language is tried.
        TextAsset shopXmlAsset = Pritevio.Obbevo.Resource.GetTextAsset("dla_S" + SystemGlobal.DLA_S + "_shop_" + Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().language);
        if (shopXmlAsset == null)
        {
            shopXmlAsset = Pritevio.Obbevo.Resource.GetTextAsset("dla_S" + SystemGlobal.DLA_S + "_shop_" + DLAServiceClient.GetServiceData().defaultLanguage);
        }

        return shopXmlAsset;
    }

    public void Parsing()
    {
        // List를 초기화시킨다.
        shopDataList.Clear();

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(GetTextAsset().text.Trim());
        XmlNodeList platformShopNodeList = xmlDoc.SelectNodes("root/shop_data/shop");

        // 프래폼별로 For문
        for (int i = 0; i < platformShopNodeList.Count; i++)
        {
            // shop(모두, 윈도우, 애플) , platformProduct(인앱상품 하나 하나). 이중 For문
            XmlNode shop = platformShopNodeList[i];


            // 어느 platform인지 알수있다.
            string os = shop.Attributes.GetNamedItem("os").Value;
            // This is exact equality, unlike the substring test used for products, so one shop
            // node serves one platform only.
            if (os.ToLower() != Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().runtimePlatform)
            {
                continue;
            }

            XmlNodeList platformProductNodeList = shop.SelectNodes("product");
            for (int k = 0; k < platformProductNodeList.Count; k++)
            {
                XmlNode platformProductNode = platformProductNodeList[k];

                ShopProductData shopProductData = new ShopProductData();
                // The type and service_enable attributes and the product_id, title, sale, grade,
                // price and sale price children are required. A missing one, or a non-numeric
                // type, throws.
                shopProductData.type = int.Parse(platformProductNode.Attributes.GetNamedItem("type").Value);

                shopProductData.productId = platformProductNode.SelectSingleNode("product_id").InnerText;
                shopProductData.miniTitle = platformProductNode.SelectSingleNode("shop_minititle").InnerText;
                shopProductData.fullTitle = platformProductNode.SelectSingleNode("shop_fulltitle").InnerText;
                shopProductData.saleText = platformProductNode.SelectSingleNode("shop_sale").InnerText.Trim();
                shopProductData.gradeText = platformProductNode.SelectSingleNode("shop_grade").InnerText;

                if (platformProductNode.SelectSingleNode("shop_lang") != null)
                {
                    shopProductData.lang = platformProductNode.SelectSingleNode("shop_lang").InnerText;
                }

				// Only the exact attribute text "true" enables the item.
				shopProductData.isServiceEnable = platformProductNode.Attributes.GetNamedItem("service_enable").Value.CompareTo("true") == 0 ? true : false;

                shopProductData.priceText = platformProductNode.SelectSingleNode("shop_price").InnerText;
                shopProductData.salePriceText = platformProductNode.SelectSingleNode("shop_saleprice").InnerText;

                // Sale text that is empty, "null", "0" or "0%" means no sale, and the sale price
                // is overwritten with the normal price so salePriceText can always be shown. Sale
                // text such as "20%" keeps both prices and sets isSale.
                if (string.IsNullOrEmpty(shopProductData.saleText) || shopProductData.saleText == "null" || shopProductData.saleText == "0" || shopProductData.saleText == "0%")
                {
                    shopProductData.salePriceText = shopProductData.priceText;
                    shopProductData.isSale = false;
                }
                else
                {
                    shopProductData.isSale = true;
                }

                shopDataList.Add(shopProductData);
            }
        }
    }

    public ShopProductData[] GetShopProductDataList()
    {
        ShopProductData[] shopItemBundle = new ShopProductData[shopDataList.Count];
        shopDataList.CopyTo(shopItemBundle);

        return shopItemBundle;
    }

    public ShopProductData GetShopProductData(int idx)
    {
        // Indices at or past Count return an empty item. A negative index is not caught here, so
        // the List indexer throws.
        if (shopDataList == null || idx >= shopDataList.Count)
        {
            return new ShopProductData();
        }

        return shopDataList[idx];
    }

    public ShopProductData GetShopProductData(string productId)
    {
        // The first item with a matching productId wins.
        foreach (ShopProductData data in shopDataList)
        {
            if (data.productId == productId)
            {
                return data;
            }
        }

        return new ShopProductData();
    }
}
