/*
 * Wraps a Java billing helper that is created and given the key at plugin init, queries Google
 * Play for a set of SKUs and later reads one SKU's details. QueryInventory only queues the native
 * query on the UI thread, so GetSkuDetail returns an empty string until the native side reports a
 * successful query.
 */
using Ralnerel;
using SimpleJSON;

using UnityEngine;

public class NativeGoogleSkuDetailSearcher : PluginModule {
    AndroidJavaObject plugin;

    string[] skus;

    string base64key;

    public NativeGoogleSkuDetailSearcher(string base64key) {
        this.base64key = base64key;
    }

    protected override void OnInitSuccess() {
        plugin = new AndroidJavaObject("com.lanritia.xhina.billing.GoogleSkuDetail");
        plugin.Call("init", base64key);
    }

    /// <summary>
    /// 구글 인벤토리 조회 성공여부 조회
    /// </summary>
    /// <returns></returns>
    public bool IsSuccessInventoryQuery() {
        return plugin.Call<bool>("isSuccessInventoryQuery");
    }

    /// <summary>
    /// 구글 인벤토리 조회
    /// </summary>
    /// <param name="skus"></param>
    public void QueryInventory(string[] skus) {
        string skuStr = string.Empty;
        // Joins SKUs with slashes, e.g. {"a","b","c"} gives "a/b/c"; an empty array sends an empty
        // string.
        for(int i = 0; i < skus.Length; ++i) {
            if(i != skus.Length - 1) {
                skuStr = skuStr + skus[i] + "/";
            } else {
                skuStr += skus[i];
            }
        }

        this.unityActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            plugin.Call("queryInventory", skuStr);
        }));        
    }

    /// <summary>
    /// 구글 상품 정보 조회
    /// </summary>
    /// <param name="sku">상품 SKU 정보</param>
    /// <returns>상품 정보</returns>
    public string GetSkuDetail(string sku) {
        //인벤토리 쿼리 성공시에만 조회함
        if(IsSuccessInventoryQuery() == false) {
            return string.Empty;
        }

        string sd = plugin.Call<string>("getSkuDetail", sku);
        JSONNode jNode = JSON.Parse(sd);

        string skuDetailStr = (string) jNode["sku_detail"];

        // Drops the first 11 characters of the sku_detail value; for a 15-character value, 4
        // remain.
        skuDetailStr = skuDetailStr.Substring(11);

        return skuDetailStr;
    }    
}
