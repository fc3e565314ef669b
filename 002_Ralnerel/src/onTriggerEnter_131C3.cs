/*
 * Relays trigger events from objects tagged "Player" or tagName to sendObj as SendMessage calls
 * named by stringMessage on enter and stringMessage2 on exit. sendObj falls back to this object.
 * With requireReceiver set, the enter message carries a GameObject argument: this object when
 * Bthis is set, otherwise the entering one. That call keeps Unity's default of requiring a
 * receiver. The optional sound plays on a qualifying enter.
 */
using UnityEngine;

public class onTriggerEnter_131C3 : MonoBehaviour
{
	public GameObject sendObj;// メッセージを送る宛先
	
	public string stringMessage;// 送信内容
    public string stringMessage2;

    public string tagName = "Player";

    public bool requireReceiver;
    public bool Bthis;

    public AudioSource sound;

	void Start () {
		// 出力先が指定されていなかったら自分へ
		if ( sendObj == null ) {
			sendObj = gameObject;
		}
	}
    void OnTriggerEnter(Collider other)
    {
        // "Player" is always accepted alongside tagName, which also defaults to "Player".
        if (other.gameObject.tag == "Player" || other.gameObject.tag == tagName)
        {
            if(!requireReceiver)
            {
                sendObj.SendMessage(stringMessage,SendMessageOptions.DontRequireReceiver );
            }
            else
            {
                if(Bthis)
                {
                    // Sending with an argument and no options uses RequireReceiver, so a missing
                    // method is reported by Unity.
                    sendObj.SendMessage(stringMessage, this.gameObject);
                }
                else
                {
                    sendObj.SendMessage(stringMessage, other.gameObject);
                }
            }
            if (sound != null) { sound.Play(); }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == tagName)
        {
            sendObj.SendMessage(stringMessage2, SendMessageOptions.DontRequireReceiver );
        }
        // The sound stops on any exit, including objects whose tag did not match.
        if (sound != null) { sound.Stop(); }
    }
}
