using UnityEngine;
using Ralnerel;

namespace Ralnerel
{
    public class RalnerelApplicationContext
    {
        private static RalnerelApplicationContext instance;
        private RalnerelNative _native = new RalnerelNative();
        private RalnerelServiceEnvironments environments = new RalnerelServiceEnvironments();
        private bool isInit;

        private RalnerelApplicationContext()
        {
            Debug.Log("create RalnerelApplicationContext instance");
            instance = this;
            instance.InitLogTool();
            Ralnerel.Billing.GoogleBilling.Init();
        }

        public static void Init()
        {
            if (instance != null)
            {
                return;
            }
            instance = new RalnerelApplicationContext();
        }

        private void InitLogTool()
        {
            TapjoyLog.Init();
            FBLog.Init();
        }

        public static RalnerelApplicationContext GetConext()
        {
            return instance;
        }

        public RalnerelNative native
        {
            get
            {
                return _native;
            }
        }

        public RalnerelAccountManager GetAccountManager()
        {
            return native.GetAccountManager();
        }

        public RalnerelServiceEnvironments GetServiceEnvironments()
        {
            return environments;
        }

        public static void AppQuit()
        {
#if UNITY_EDITOR

#elif UNITY_ANDROID
            DisableSoftKey.DisableNavUI();
            AndroidJavaClass currentPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = currentPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            bool hResult = activity.Call<bool>("moveTaskToBack", true);
#endif
            UnityEngine.Application.Quit();
        }
    }
}
