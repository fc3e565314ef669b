using Ralnerel;


using UnityEngine;
/// <summary>
/// 디바이스 로컬 스토리지기능을 제공하는 API 기능
/// </summary>
public class NativeDeviceStorageApi : PluginModule {
    /// <summary>
    /// This field is per instance, unlike the static plugin in NativeComponentsApi, so each
    /// instance needs its own init.
    /// </summary>
    AndroidJavaObject storage;

    protected override void OnInitSuccess() {
        storage = new AndroidJavaObject("com.lanritia.xhina.storage.DeviceStorage");
    }

    /// <summary>
    /// 외장 메모리 총 크기 체크
    /// -1IOException : 외장 메모리가 없거나 잘못됨
    /// -2Error : 시스템 에러
    /// </summary>
    /// <returns>The total external storage.</returns>
    public long GetTotalExternalStorage() {
        // -2 means the native object was never created. It is the same code the summary uses for a
        // system error, so callers cannot tell the two apart.
        if (this.storage == null)
            return -2;

        // Any other value comes straight from Java, in the units the native side uses.
        return this.storage.Call<long>("getTotalExternal");
    }

    /// <summary>
    /// 내장 메모리 총크기 체크
    /// -1IOException : 외장 메모리가 없거나 잘못됨
    /// -2Error : 시스템 에러
    /// </summary>
    /// <returns>The total internal storage.</returns>
    public long GetTotalInternalStorage() {
        if (this.storage == null)
            return -2;

        return this.storage.Call<long>("getTotalInternal");
    }

    /// <summary>
    /// 내장 메모리 남은 크기 체크
    /// -1IOException : 외장 메모리가 없거나 잘못됨
    /// -2Error : 시스템 에러
    /// </summary>
    /// <returns>The remain internal storage.</returns>
    public long GetRemainInternalStorage() {
        if (this.storage == null)
            return -2;

        return this.storage.Call<long>("getRemainInternal");
    }

    /// <summary>
    /// 외장 메모리 남은 크기 체크
    /// -1IOException : 외장 메모리가 없거나 잘못됨
    /// -2Error : 시스템 에러
    /// </summary>
    /// <returns>The remain external storage.</returns>
    public long GetRemainExternalStorage() {
        if (this.storage == null)
            return -2;

        return this.storage.Call<long>("getRemainExternal");
    }
}
