/*
 * Builds each question. It shuffles the box order and the 26 letter indexes, shows the current
 * correct letter on a random box flagged correct, and fills the other boxes with distinct wrong
 * letters. iter moves to the next correct letter after each call.
 */
using UnityEngine;

[System.Serializable]
public class QuestionManager_lv1_Review_4th_C3 : MonoBehaviour
{
    public Transform[] azzleBox;
    /// <summary>
    /// Letter indexes passed to ShowAlphabet; one entry is used per NextQuestion call.
    /// </summary>
    public UnityScript.Lang.Array correctAnswer = new UnityScript.Lang.Array(new object[] { 3, 8, 12, 15, 17, 21, 23, 25 });
    public int QUESTIONCOUNT = 3;
    public int[] questionArray = new int[3];
    public int ALPHABETCOUNT = 26;
    public int[] alphabetArray = new int[26];

    private int iter;

    public void Start()
    {
    }

    public void Update()
    {
    }

    public void NextQuestion()
    {
        ActionShuffle();

        azzleBox[questionArray[0]].SendMessage("ShowAlphabet", correctAnswer[iter]);
        azzleBox[questionArray[0]].SendMessage("SetIsCorrectAnswer", true);

        int boxIndex = 1;
        int alphabetIndex = 0;
        // Skipping the correct letter keeps wrong boxes from showing it. Example: correct 3 and
        // alphabetArray [5,3,9,...] give box 1 letter 5, skip 3, and give box 2 letter 9.
        while (boxIndex < QUESTIONCOUNT)
        {
            // Equals compares the boxed array element by value.
            if (!correctAnswer[iter].Equals(alphabetArray[alphabetIndex]))
                azzleBox[questionArray[boxIndex++]].SendMessage("ShowAlphabet", alphabetArray[alphabetIndex++]);
            else
                alphabetIndex++;
        }

        iter++;
    }

    public void ActionShuffle()
    {
        questionArray = Shuffle(QUESTIONCOUNT);
        alphabetArray = Shuffle(ALPHABETCOUNT);
    }

    /// <summary>
    /// Returns a random permutation of 0 to size-1. Each i swaps with a random j in [0, i], and the
    /// int Random.Range excludes its maximum, so i+1 lets j equal i.
    /// </summary>
    public int[] Shuffle(int size)
    {
        int[] result = new int[size];
        for (int i = 0; i < size; i++)
            result[i] = i;

        for (int i = 0; i < result.Length; i++)
        {
            int j = Random.Range(0, i + 1);
            int temp = result[j];
            result[j] = result[i];
            result[i] = temp;
        }

        return result;
    }
}
