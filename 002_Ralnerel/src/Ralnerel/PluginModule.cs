using UnityEngine;

namespace Ralnerel
{
    public class PluginModule
    {
        private const string EVENT_RECEIVER_NAME = "NativePluginMessageReceiver";
        protected static NativePluginMessageReceiver receiver;
        protected AndroidJavaObject unityActivity;

        public delegate void Callback();
        public delegate void Callback<T>(T param);
        public delegate void Callback<T,V>(T param0, V param1);
        public delegate void Callback<T, V, X>(T param0, V param1, X param2);

        public PluginModule()
        {
#if UNITY_EDITOR
#elif UNITY_ANDROID
            AddEventReceiver();
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            unityActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            unityActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    OnInitSuccess();
                }));
#endif
        }

        protected virtual void OnInitSuccess()
        {

        }

        private void AddEventReceiver()
        {
            GameObject receiverHolder = GameObject.Find(EVENT_RECEIVER_NAME);
            if (receiverHolder != null)
            {
                receiver = receiverHolder.GetComponent<NativePluginMessageReceiver>();
                return;
            }

            GameObject gameObj = new GameObject();
            receiver = gameObj.AddComponent<NativePluginMessageReceiver>();
            gameObj.transform.position = Vector3.zero;
            gameObj.name = EVENT_RECEIVER_NAME;
        }
    }
}
