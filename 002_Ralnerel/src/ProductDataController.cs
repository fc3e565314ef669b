/*
 * Loads in-app product definitions from XML and keeps those meant for the current runtime
 * platform. Parsing is the entry point: it takes server XML, or the bundled asset when that is
 * empty, and builds InAppProductData entries. It then passes a copied list to the purchase manager
 * and queries Google billing with the product ids. The lookup methods only read the list filled by
 * the latest Parsing call, so before that call they find nothing.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;


public class ProductDataController
{
    private List<InAppProductData> inAppProductDataList = new List<InAppProductData>();

    public ProductDataController()
    {
        
    }

    private TextAsset GetTextAsset()
    {
        TextAsset productXmlAsset = Pritevio.Obbevo.Resource.GetTextAsset("dla_S" + SystemGlobal.DLA_S + "_product");

        return productXmlAsset;
    }

    public void Parsing(string strXmlFormData)
    {
        inAppProductDataList.Clear();

        // Null or empty input falls back to the asset "dla_S" + SystemGlobal.DLA_S + "_product",
        // which is "dla_S3_product" with the DLA_S value shown.
        if (string.IsNullOrEmpty(strXmlFormData))
        {
            strXmlFormData = GetTextAsset().text.Trim();
        }
        else
        {
            PDebug.Log("ProductDataController xml");

            strXmlFormData = strXmlFormData.Trim();
        }

        PDebug.LeafinLog(strXmlFormData);
        
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(strXmlFormData);
        XmlNodeList productNodeList = xmlDoc.SelectNodes("root/products/product");

        for (int i = 0; i < productNodeList.Count; i++)
        {
            XmlNode product = productNodeList[i];

            InAppProductData productData = new InAppProductData();

            productData.id = product.SelectSingleNode("id").InnerText;
            productData.type = ConvertOldProductType(product.SelectSingleNode("period_type").InnerText);


            // Only the exact text "true" counts; "True" or " true" give false.
            productData.use = product.SelectSingleNode("use").InnerText.CompareTo("true") == 0 ? true : false;


            // Check application type
            string os = product.SelectSingleNode("os").InnerText;
            // This is a substring test, so os text that names several platforms matches any of
            // them. A product for another platform is skipped before title, period and the id
            // lists are read.
            if (os.ToLower().Contains(Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().runtimePlatform) == false)
            {
                continue;
            }

            productData.title = product.SelectSingleNode("title").InnerText;
            // int.Parse throws on empty or non-numeric text, which aborts the whole parse with the
            // list only partly filled.
            productData.period = int.Parse(product.SelectSingleNode("period").InnerText);
            productData.usingUnit = product.SelectSingleNode("using_unit").InnerText;

            // 카테고리 아이디 str.
            string text = product.SelectSingleNode("category_id").InnerText;

            if (text != "null")
            {
                // Split does not trim, so "a, b" yields "a" and " b". The literal text "null"
                // leaves the array unset until the checks below replace it with an empty one.
                if (text.Contains(","))
                {
                    productData.categoryId = text.Split(','); // 카테고리 아이디
                }
                else
                {
                    productData.categoryId = new string[1] { text };
                }
            }

            // 에피소드 아이디.
            text = product.SelectSingleNode("episode_id").InnerText;

            if (text != "null")
            {
                if (text.Contains(","))
                {
                    productData.episodeId = text.Split(','); // 에피소드 아이디
                }
                else
                {
                    productData.episodeId = new string[1] { text };
                }
            }

            // 구입 비용.
            XmlNode pointNode = product.SelectSingleNode("point");
            // point is optional; when it is absent the field keeps its default.
            if (pointNode != null)
            {
                productData.point = int.Parse(product.SelectSingleNode("point").InnerText);
            }


            if (product.SelectSingleNode("pay_payment") != null)
            {
                string strArr = product.SelectSingleNode("pay_payment").InnerText.Trim();

                if (strArr != "null")
                {
                    if (strArr.Contains(","))
                    {
                        productData.paymentArr = strArr.Split(',');
                    }
                    else
                    {
                        productData.paymentArr = new string[1] { strArr };
                    }
                }
            }

            // After these checks the three arrays are never null, so consumers can iterate them
            // without testing.
            if (productData.paymentArr == null)
            {
                productData.paymentArr = new string[0];
            }
            if (productData.episodeId == null)
            {
                productData.episodeId = new string[0];
            }
            if (productData.categoryId == null)
            {
                productData.categoryId = new string[0];
            }

            inAppProductDataList.Add(productData);
        }

        // The purchase manager receives new objects, but their arrays are the same instances held
        // in this controller's list.
        PritevioPlatform.PurchaseManager.SetInAppProductData(GetInAppProductDataList());

        RequestInAppProducts();
    }

    private void RequestInAppProducts()
    {
        string[] productIds = new string[inAppProductDataList.Count];

        for (int i = 0; i < inAppProductDataList.Count; i++)
        {
            productIds[i] = inAppProductDataList[i].id;
        }

        // The query result only reaches OnFinishGoogleQuery, which logs it; a failure leaves the
        // list unchanged.
        Ralnerel.Billing.GoogleBilling.QueryProducts(productIds, OnFinishGoogleQuery);
    }

    private void OnFinishGoogleQuery(bool success)
    {
        Debug.Log("OnFinishGoogleQuery : " + success);
        if (success == false)
        {
            return;
        }
    }

    /// <summary>
    /// Linear search that returns the first entry with a matching id, or null.
    /// </summary>
    public InAppProductData GetInAppProduct(string productId)
    {
        if (inAppProductDataList == null)
        {
            return null;
        }

        for (int i = 0; i < inAppProductDataList.Count; i++)
        {
            InAppProductData productData = inAppProductDataList[i];
            if (productData.id == productId)
            {
                return productData;
            }
        }

        return null;
    }

    public List<InAppProductData> GetInAppProductDataList()
    {
        List<InAppProductData> inAppProductDataBundle = new List<InAppProductData>();

        InAppProductData[] bundle = new InAppProductData[inAppProductDataList.Count];

        for (int i = 0; i < inAppProductDataList.Count; i++)
        {
            InAppProductData productData = new InAppProductData();

            productData.id = inAppProductDataList[i].id;
            productData.type = inAppProductDataList[i].type;
            productData.use = inAppProductDataList[i].use;
            productData.os = inAppProductDataList[i].os;
            productData.title = inAppProductDataList[i].title;
            productData.period = inAppProductDataList[i].period;
            productData.usingUnit = inAppProductDataList[i].usingUnit;
            productData.categoryId = inAppProductDataList[i].categoryId;
            productData.episodeId = inAppProductDataList[i].episodeId;
            productData.point = inAppProductDataList[i].point;
            productData.paymentArr = inAppProductDataList[i].paymentArr;

            inAppProductDataBundle.Add(productData);
        }

        return inAppProductDataBundle;
    }

    public int GetSingleEpisodePointCost()
    {
        // The cost arrives as text in the service data; int.Parse throws if it is not a number.
        return int.Parse(DLAServiceClient.GetServiceData().point); ;
    }

    // 날짜(년-월-일 포맷의 문자열)를 받으면 DateTime으로 변환해서 반환
    private System.DateTime ConvertDateTime(string dateStr)
    {
        // Expects year, month and day numbers separated by hyphens. Fewer than three parts returns
        // default(DateTime). A part that fails TryParse becomes 0, and DateTime's constructor
        // throws for a zero month or day.
        string[] dateArr = dateStr.Trim().Split('-');
        if(dateArr.Length < 3)
        {
            return new System.DateTime();
        }
        int year = 0;
        int month = 0;
        int day = 0;
        int.TryParse(dateArr[0], out year);
        int.TryParse(dateArr[1], out month);
        int.TryParse(dateArr[2], out day);
        System.DateTime date = new System.DateTime(year, month, day);
        return date;
    }

    private string ConvertOldProductType(string period_type)
    {
        string productTypestr = period_type;

        // These four period names all collapse to "all"; any other value passes through unchanged.
        if (period_type == "lifetime" || period_type == "1month" || period_type == "7day" || period_type == "1year")
        {
            productTypestr = "all";
        }

        return productTypestr;
    }

}
