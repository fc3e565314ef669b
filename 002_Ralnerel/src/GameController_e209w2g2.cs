// The e209w2 roaming robots' game: a robot stopped by a tap opens the quiz.
using UnityEngine;

public class GameController_e209w2g2 : MonoBehaviour {

	public GameObject Dialog_Quiz;

	public void StartQuiz()
	{
		Dialog_Quiz.SetActive(true);
	}
}
