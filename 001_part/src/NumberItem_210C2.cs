/*
 * Holds one clickable number item's value, its touchable flag and its correct-answer flag, and
 * plays a success animation. Start caches the item's scale and position, so that
 * GoodAnswerAnimation can fly the item toward the camera, enlarge it and then bring it back.
 */
using UnityEngine;

[System.Serializable]
public class NumberItem_210C2 : MonoBehaviour
{
    //このアイテムの番号
    public int myNumber;

    //このボタンの右四分割位置
    public Transform cameraMovementsPosition;

    //タッチ部分（人間のイラスト）
    public GameObject waitTouchEffect;

    //成功時のダイアログ
    public GameObject successDialog;

    //タッチエフェクトを反応させるか
    private bool onTouchable;

    //答えの数字か
    private bool isGoodAnswer;

    //Animation用変数
    private Vector3 baseScale;
    private Vector3 basePosition;

    // Use this for initialization
    public virtual void Start()
    {
        // The return tweens in GoodAnswerAnimation use these cached values, so Start must have run
        // before that animation.
        baseScale = transform.localScale;
        basePosition = transform.position;
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual void GoodAnswerAnimation()
    {
        successDialog.SetActive(true);

        // Flies to the camera's x and y at z 5 while tripling the current scale, both over 0.5
        // seconds and starting at once.
        iTween.MoveTo(this.gameObject,
            iTween.Hash(
                "x", Camera.main.gameObject.transform.position.x,
                "y", Camera.main.gameObject.transform.position.y,
                "z", 5,
                "time", 0.5f,
                "delay", 0f
            ));

        iTween.ScaleTo(this.gameObject,
            iTween.Hash(
                "scale", new Vector3(transform.localScale.x * 3, transform.localScale.y * 3, transform.localScale.z * 3),
                "time", 0.5f,
                "delay", 0f
            ));

        //戻り
        iTween.MoveTo(this.gameObject,
            iTween.Hash(
                "x", basePosition.x,
                "y", basePosition.y,
                "z", -9,
                "time", 0.5f,
                "delay", 1f,
                "easeType", iTween.EaseType.linear
            ));

        // Together with the move just above, this starts after a 1 second delay and returns the
        // item to its cached x, y and scale, but at z -9 instead of its original z.
        iTween.ScaleTo(this.gameObject,
            iTween.Hash(
                "scale", baseScale,
                "time", 0.5f,
                "delay", 1f,
                "easeType", iTween.EaseType.linear
            ));
    }

    public virtual void SetOnTouchable(bool b)
    {
        onTouchable = b;
        // The touch effect is shown exactly when the flag is true.
        waitTouchEffect.SetActive(b);
    }

    public virtual void SetIsGoodAnswer(bool b)
    {
        isGoodAnswer = b;
    }

    public virtual bool GetOnTouchable()
    {
        return onTouchable;
    }

    public virtual bool GetIsGoodAnswer()
    {
        return isGoodAnswer;
    }

    public virtual int GetMyNumber()
    {
        // The movement controller reads this value to pick camera moves and the offset position
        // lookups.
        return myNumber;
    }

    public virtual void Main()
    {

    }
}
