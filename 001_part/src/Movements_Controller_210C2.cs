/*
 * Drives one elevator-change sequence as a chain of iTween callbacks. StartMovements moves the
 * camera, the next elevator, the conversation elevator and the characters to the clicked number's
 * height. ElevatorMoveComplete, CharacterMove, CharacterMoveComplete and SwapElevator then run in
 * turn, each started as an oncomplete of the step before. The shared state is nextElevatorCount,
 * moveDirection and cameraPositionStairsNumber. ReSetElevator advances that state at the end of
 * each sequence, so the walk bounces between the two ends of the elevator array. FinishedMove is a
 * separate ending that lifts the conversation elevator and the characters away.
 */
using UnityEngine;

[System.Serializable]
public class Movements_Controller_210C2 : MonoBehaviour
{
    //エレベータ関連
    public GameObject[] elevator;       //エレベーター(複数)
    public GameObject commentElevator;  //会話エレベーター(これのPosition上その時くる数字入りのエレベータが動く)
    public GameObject[] character;      //キャラクター(複数)
    public GameObject[] characterRightWalk;     //キャラクター歩きモーション(右)
    public GameObject[] characterLeftWalk;      //キャラクター歩きモーション(左)
    public Camera camera;               //カメラ用


    //サウンド
    public GameObject moveSound;            //移動時のサウンド
    public GameObject successChangeSound;   //移動時のサウンド
    
    /// <summary>
    /// Index into elevator, starting at 1; ReSetElevator steps it by direction and turns it back at
    /// either end of the array.
    /// </summary>
    private int nextElevatorCount = 1; //次の移動先のエレベータ
    /// <summary>
    /// Compared as a string in every switch below; ReSetElevator flips it between "right" and
    /// "left" at either end of the array.
    /// </summary>
    private string moveDirection = "right";    //移動方向(right,left)
    /// <summary>
    /// Highest floor number the camera has moved to; StartMovements moves the camera only for a
    /// number above this and below 10.
    /// </summary>
    private int cameraPositionStairsNumber = 3; //カメラの位置(階数) 

    private string targetName;      //クリックされたオブジェクトのネーム

    /// <summary>
    /// Duration in seconds of the main tweens; FinishedMove uses three times this value.
    /// </summary>
    private float time = 2;         //移動に書ける秒数

    private Transform hitObject;    //クリックされたオブジェクトのトランスフォーム

    public virtual void Start()
    {
        hitObject = null;
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// 画面移動を開始する1
    /// </summary>
    public virtual void StartMovements(Transform t)
    {
        hitObject = t;

        // The object name must be an integer string, because int.Parse throws on anything else;
        // the number then names the target under "Position/".
        targetName = t.gameObject.name.ToString();
        int number = int.Parse(targetName);

        GameObject hitPosition = GameObject.Find("Position/" + number);


        // The camera follows only upward moves below 10: with the floor at 3, clicking 5 moves the
        // camera to Position/5's height and records 5, while clicking 2 leaves the camera still.
        if (cameraPositionStairsNumber < t.gameObject.GetComponent<NumberItem_210C2>().GetMyNumber() 
            && t.gameObject.GetComponent<NumberItem_210C2>().GetMyNumber() < 10)
        {

            cameraPositionStairsNumber = t.gameObject.GetComponent<NumberItem_210C2>().GetMyNumber();

            iTween.MoveTo(Camera.main.gameObject,
                    iTween.Hash(
                        "y", hitPosition.transform.position.y,
                        "time", time,
                        "easeType", iTween.EaseType.easeInOutCubic
                    ));
        }
        else if (t.gameObject.GetComponent<NumberItem_210C2>().GetMyNumber() >= 10)
        {
            // Numbers of 10 and above move the camera up by a relative 1 unit on each call instead
            // of to a position, and they do not change the recorded floor.
            iTween.MoveBy(Camera.main.gameObject,
                   iTween.Hash(
                        // 移動位置（渡す値が相対値になる）
                        "y", 1.0f,
                       "time", time,
                       "easeType", iTween.EaseType.easeInOutCubic
                       ));
            
        }

        //移動対象のエレベータを動かす
        iTween.MoveTo(
                elevator[nextElevatorCount].gameObject,
                iTween.Hash(
                    "y", hitPosition.transform.position.y,
                    "time", time,
                    "easeType", iTween.EaseType.easeInOutCubic
                ));

        //change用エレベーター
        switch (moveDirection)
        {
            // The conversation elevator targets an offset position: going right, clicked number 5
            // looks up Position/-95; going left, it looks up Position/105.
            case "right":
                number -= 100;
                break;

            case "left":
                number += 100;
                break;
        }
        

        GameObject hitPositionChange = GameObject.Find("Position/" + number);

        // This is the only tween here with an oncomplete, so its end alone starts
        // ElevatorMoveComplete and the rest of the chain.
        iTween.MoveTo(
                 commentElevator.gameObject,
                 iTween.Hash(
                     "y", hitPositionChange.transform.position.y,
                     "time", time,
                     "easeType", iTween.EaseType.easeInOutCubic,
                     "oncomplete", "ElevatorMoveComplete",
                     "oncompletetarget", this.gameObject
                 ));

       
        //--move sound
        moveSound.SetActive(true);

        //キャラクターも動かす
        foreach (GameObject character in character)
        {
            // The characters ride to the same offset height over the same time, so they stay level
            // with the conversation elevator.
            iTween.MoveTo(
                   character.gameObject,
                   iTween.Hash(
                       "y", hitPositionChange.transform.position.y,
                       "time", time,
                       "easeType", iTween.EaseType.easeInOutCubic
                   ));
        }
    }

    /// <summary>
    /// 会話用エレベータが止まった
    /// </summary>
    public virtual void ElevatorMoveComplete()
    {
        //そののち、キャラクター移動のためのメソッドを呼ぶ
        switch (moveDirection)
        {
            case "right":
                // SendMessage looks up a method named EnablePanel on the conversation elevator's
                // components and passes it the current side.
                commentElevator.SendMessage("EnablePanel", "right");
                break;

            case "left":
                commentElevator.SendMessage("EnablePanel", "left");
                break;
        }

        // CharacterMove runs directly afterwards, in the same call.
        CharacterMove();
    }

    /// <summary>
    /// キャラクターを移動　次のエレベーター呼び出し
    /// </summary>
    public virtual void CharacterMove()
    {
        // Horizontal step: right uses -5.1 and left uses +5.1, so "right" moves the characters
        // toward negative x.
        float moveTemp = default(float);

        switch (moveDirection)
        {
            case "right":
                moveTemp = -5.1f;
                // Each side needs three walk-motion objects, so indices 0 to 2 must exist in the
                // array.
                characterRightWalk[0].SetActive(true);
                characterRightWalk[1].SetActive(true);
                characterRightWalk[2].SetActive(true);
                break;

            case "left":
                moveTemp = 5.1f;
                characterLeftWalk[0].SetActive(true);
                characterLeftWalk[1].SetActive(true);
                characterLeftWalk[2].SetActive(true);
                break;
        }

        //次のエレベーターにキャラクター移動
        foreach (GameObject character in character)
        {

            // Each character walks moveTemp in x at a linear pace, after a 0.5 second delay and
            // over time seconds; every one of these tweens names CharacterMoveComplete as its
            // callback.
            iTween.MoveTo(
                character.gameObject,
                iTween.Hash(
                    "x", character.gameObject.transform.position.x + moveTemp,
                    "time", time,
                    "delay", 0.5f,
                    "easeType", iTween.EaseType.linear,
                    "oncomplete", "CharacterMoveComplete",
                    "oncompletetarget", this.gameObject
                ));
        }
    }

    /// <summary>
    /// キャラクター移動終了時　commentElevatorの上下アニメーション
    /// </summary>
    public virtual void CharacterMoveComplete()
    {
        //--- move sound
        moveSound.SetActive(true);
        // Both sound objects are activated together to mark the finished change.
        successChangeSound.SetActive(true);

        // Lifts the conversation elevator 10 units in half a second, after a 0.1 second delay, and
        // then calls SwapElevator.
        iTween.MoveTo(
               this.commentElevator.gameObject,
               iTween.Hash(
                   "y", this.commentElevator.gameObject.transform.position.y + 10,
                   "time", 0.5f,
                   "delay", 0.1f,
                   "easeType", iTween.EaseType.linear,
                   "oncomplete", "SwapElevator",
                   "oncompletetarget", this.gameObject
               ));
    }

    public virtual void SwapElevator()
    {
        // The conversation elevator jumps to the reached elevator's position, and that elevator is
        // told through SendMessage to run GotoBasePosition.
        commentElevator.transform.position = elevator[nextElevatorCount].transform.position;

        elevator[nextElevatorCount].SendMessage("GotoBasePosition");

        // The index advances last, so the next StartMovements moves the following elevator.
        ReSetElevator();

    }

    public virtual void ReSetElevator()
    {
        //--- 次のエレベータカウント
        switch (moveDirection)
        {
            case "right":
                nextElevatorCount++;
                break;

            case "left":
                nextElevatorCount--;
                break;
        }

        //-- count check
        if (nextElevatorCount >= elevator.Length)
        {
            //配列の後ろから2番目を指定 const
            //※奥行を変えずに二番目の配置に変える

            nextElevatorCount = elevator.Length - 2;

            // With four elevators going right from index 3, the count becomes 4, is reset to 2,
            // and the direction turns left; going left from 0 gives -1, which is reset to 1, and
            // the direction turns right.
            moveDirection = "left";

        }
        else if (nextElevatorCount < 0)
        {
            //次の対象エレベーター　左から二番目を指定
            //※奥行を変えずに二番目の配置に変える
            nextElevatorCount = 1;

            //--操作エレベーターの進行方向
            moveDirection = "right";
        }
    }

    public virtual string GetMoveDirection()
    {
        // Gives callers outside the chain the current direction string.
        return moveDirection.ToString();
    }

    public virtual void FinishedMove()
    {
        // Rises 8 units over time*3 seconds, which is 6 at the default of 2, with no callback, so
        // the chain ends here.
        iTween.MoveTo(
                this.commentElevator.gameObject,
                iTween.Hash(
                    "y", this.commentElevator.transform.position.y + 8,
                    "time", this.time * 3,
                    "easeType", iTween.EaseType.linear
                ));

        //--- move sound
        moveSound.SetActive(true);

        foreach (GameObject character in character)
        {

            // The characters target the conversation elevator's y plus 8, read at this moment,
            // which is the same end height as the elevator's tween.
            iTween.MoveTo(
                   character.gameObject,
                   iTween.Hash(
                       "y", this.commentElevator.transform.position.y + 8,
                       "time", this.time * 3,
                       "easeType", iTween.EaseType.linear
                   ));
        }
    }

    public virtual void Main()
    {

    }

}
