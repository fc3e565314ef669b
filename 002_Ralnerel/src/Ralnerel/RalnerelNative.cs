/*
 * Constructing it wires up the native services in order: the API facade, a webview plugin, the
 * Google login binding, and then an Android account manager. That account manager is initialised
 * before the constructor returns.
 */
using UnityEngine;

namespace Ralnerel
{
    public class RalnerelNative
    {
        private RalnerelAccountManager accountManager;
        private NativeApiFacade apiFacade;

        public RalnerelNative()
        {
            this.apiFacade = new NativeApiFacade();
            WebviewPlugin webview = new WebviewPlugin();
            GoogleLoginHelper.BindingNativeGoogleLoginApi(new NativeGoogleLoginApi());
            // The Android account manager is created on every platform because nothing here
            // branches on the runtime.
            this.accountManager = new RalnerelAndroidAccountManager();

            this.accountManager.Init();
        }

        public RalnerelAccountManager GetAccountManager()
        {
            return this.accountManager;
        }

        public NativeApiFacade api
        {
            get
            {
                return this.apiFacade;
            }
        }
    }
}
