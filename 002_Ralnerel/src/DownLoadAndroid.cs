/*
 * Runs the Android download screen. It starts an episode download and shows its progress in a bar
 * and a percentage label. While the download runs, it rotates tips and loops a puzzle animation.
 * StartDownload starts three coroutines: the tip rotator, the puzzle cycle (through ResetPuzzle),
 * and a delayed step that subscribes to progress and then requests the download. The puzzle cycle
 * repeats because MovePuzzle ends in EndPuzzle, which calls ResetPuzzle, which starts MovePuzzle
 * again; it stops when DownLoadComplete, CancelDownload, OnDisable or OnDestroy stops the
 * coroutines by name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DownLoadAndroid : MonoBehaviour
{
	public UIProgressBar pBar;
	public UILabel labelRate;
	public LocalizeIdToText labelTip;
	public string[] strTipTextKeyArray;

	public UITexture texCharacter;
	public string[] strCharImgNameArray;
	
	public GameObject[] puzzleArray;
	public GameObject[] puzzlePosArray;
	/// <summary>
	/// Awake fills this with each piece's starting position, in puzzleArray order, after clearing
	/// any values set in the Inspector.
	/// </summary>
	public List<Vector3> puzzleOriPosArray = new List<Vector3>();

	/// <summary>
	/// With these defaults and four pieces, one puzzle cycle lasts 1 + 4 × 0.5 + 1 + 1 = 5 seconds:
	/// the opening wait, the gaps between piece moves, the hold after the last move, and the hold
	/// after the return.
	/// </summary>
	public float fMoveTime = 0.5f;
	public float fMoveGapTime = 0.5f;
	public float fShowCompleteTime = 1.0f;
	public string strEaseType = "linear";

	public GameObject particleCamera;
	public GameObject objParticle;

	private string categoryID = string.Empty;
	private string strEpisodeID = string.Empty;
	/// <summary>
	/// These are draw pools. An entry is removed once it is shown, and the pool is refilled from
	/// its key array only when empty, so every entry appears once per round before any repeats.
	/// </summary>
	private List<string> TipRandomArray = new List<string>();
	private List<string> CharRandomArray = new List<string>();
	private bool isPreview = false;

	private int nTipIndex;
	private int nCharIndex;

	public void ShowPopup()
	{
		particleCamera.SetActive(false);
	}
	
	public void ClosePopup()
	{
		if(particleCamera != null)
			particleCamera.SetActive(false);
	}

	public void StartDownload(string _CategoryID, string strEpID, bool bPreview)
	{
		categoryID = _CategoryID;
		strEpisodeID = strEpID;

		// Coroutines are started by name so that the StopCoroutine calls elsewhere, which pass the
		// same strings, can stop them.
		this.StartCoroutine("ChangeTipText");
		ResetPuzzle();

		pBar.value = 0;
		labelRate.text = 0 +"%";
		
		this.StartCoroutine("DownLoadStart");
	}

	IEnumerator ChangeTipText()
	{
		while(true)
		{
			// Expects strTipTextKeyArray to hold at least one key; with an empty array the pool
			// stays empty and index 0 is out of range.
			if(TipRandomArray.Count <= 0)
			{
				TipRandomArray.Clear();
				TipRandomArray.AddRange(strTipTextKeyArray); 
			}

			// With three keys, picks are drawn from 3, then 2, then 1 remaining entries, so all
			// three tips show over 18 seconds before the pool refills.
			int ranNum = UnityEngine.Random.Range (0,TipRandomArray.Count);

			labelTip.stringId = TipRandomArray[ranNum];

			// Localise 코드는 첫 간격에 재생이 되지 않는 문제가 있음
			labelTip.gameObject.SetActive(false);
			labelTip.gameObject.SetActive(true);

			TipRandomArray.RemoveAt(ranNum);

			yield return new WaitForSeconds( 6.0f );
		}		
	}

	public void ResetPuzzle()
	{
		for(int i=0; i<puzzleArray.Length; i++)
		{
			// Stopping any running tween first keeps it from moving the piece away again after it
			// is snapped back to its recorded start.
			iTween.Stop(puzzleArray[i]);

			puzzleArray[i].transform.position = puzzleOriPosArray[i];
		}

		if(CharRandomArray.Count <= 0)
		{
			CharRandomArray.Clear();
			CharRandomArray.AddRange(strCharImgNameArray);
		}

		// Uses the same no-repeat draw as the tips. Resources.Load yields null when no asset
		// exists at the path, which leaves the texture empty.
		int tempNum = UnityEngine.Random.Range (0,CharRandomArray.Count);

		texCharacter.mainTexture = Resources.Load("Texture/DownLoad/" + CharRandomArray[tempNum]) as Texture2D;
		CharRandomArray.RemoveAt(tempNum);

		StartPuzzle();
	}


	public void StartPuzzle()
	{
		this.StartCoroutine("MovePuzzle");
	}

	IEnumerator MovePuzzle()
	{
		// Works on copies so that picking and removing entries leaves the serialized arrays
		// intact; the two arrays must have equal length.
		List<GameObject> puzzleList = new List<GameObject>();
		puzzleList.AddRange(puzzleArray);

		List<GameObject> puzzlePosList = new List<GameObject>();
		puzzlePosList.AddRange(puzzlePosArray);

		yield return new WaitForSeconds( 1.0f );

		while(puzzleList.Count > 0)
		{
			// The same index is removed from both lists, so piece i always flies to slot i; only
			// the order of the moves is random.
			int randNum = UnityEngine.Random.Range (0,puzzleList.Count);

			iTween.MoveTo(puzzleList[randNum], iTween.Hash("position",puzzlePosList[randNum].transform.position, "time", fMoveTime, "easetype", strEaseType));

			puzzlePosList.RemoveAt(randNum);
			puzzleList.RemoveAt(randNum);

			yield return new WaitForSeconds( fMoveGapTime );
		}

		particleCamera.SetActive(true);

		// The clone takes objParticle's parent, position and rotation and is then activated, so
		// objParticle itself acts as the template.
		GameObject objShowParticle = Instantiate(objParticle) as GameObject;
		objShowParticle.transform.parent = objParticle.transform.parent;
		objShowParticle.transform.position = objParticle.transform.position;
		objShowParticle.transform.rotation = objParticle.transform.rotation;
		objShowParticle.SetActive(true);
		
		yield return new WaitForSeconds( fShowCompleteTime );
		
		// After the hold, the particle camera is hidden and all pieces tween back to their
		// recorded starts at the same time.
		particleCamera.SetActive(false);
		
		for(int i=0;i<puzzleArray.Length;i++)
		{
			iTween.MoveTo(puzzleArray[i], iTween.Hash("position", puzzleOriPosArray[i], "time", fMoveTime, "easetype", strEaseType));
		}

		yield return new WaitForSeconds( fShowCompleteTime );
		
		// Goes through EndPuzzle to ResetPuzzle, which picks a new character and starts the next
		// cycle.
		EndPuzzle();
	}

	public void EndPuzzle()
	{
		ResetPuzzle();
	}

	IEnumerator DownLoadStart()
	{
		yield return new WaitForSeconds( 1.0f );
		// Subscribing before the request means any progress raised during EpisodeDownLoad already
		// reaches ShowProgress.
		PritevioPlatform.GetContentResourceController().OnDownLoadProgressEvent += new EpisodeDownloadController.DelegateDownLoadProgress( ShowProgress );
		PritevioPlatform.GetContentResourceController().EpisodeDownLoad(categoryID, strEpisodeID);
	}

	/// <summary>
	/// Runs one second after progress reaches 1, then halts the tip rotation and the puzzle loop.
	/// The progress subscription is left in place here.
	/// </summary>
	IEnumerator DownLoadComplete()
	{
		yield return new WaitForSeconds( 1.0f );		
		this.StopCoroutine("ChangeTipText");
		this.StopCoroutine("MovePuzzle");
	}

	public void CancelDownload()
	{
		// A new delegate over the same instance and method compares equal to the one that was
		// added, so this removes the earlier subscription.
		PritevioPlatform.GetContentResourceController().OnDownLoadProgressEvent -= new EpisodeDownloadController.DelegateDownLoadProgress( ShowProgress );
		
		this.StopCoroutine("ChangeTipText");
		this.StopCoroutine("MovePuzzle");
		this.StopCoroutine("DownLoadStart");
		ClosePopup();
	}

	public void ShowProgress( float fRate )
	{
		pBar.value = fRate;
		// fRate is expected in the range 0 to 1. The cast truncates, so 0.456 shows as 45%.
		labelRate.text = (int) (fRate * 100) + "%"; 

		if(fRate >= 1)
		{
			//다운 완료
			this.StartCoroutine("DownLoadComplete");
		}
	} 
	
	void Awake()
	{
		// Must have run before ResetPuzzle, which reads this list by piece index.
		puzzleOriPosArray.Clear();
		for(int i=0;i<puzzleArray.Length ; i++)
		{
			puzzleOriPosArray.Add(puzzleArray[i].transform.position);
		}
	}

	void OnDestroy()
	{
		ClosePopup();

		PritevioPlatform.GetContentResourceController().OnDownLoadProgressEvent -= new EpisodeDownloadController.DelegateDownLoadProgress( ShowProgress );
		this.StopCoroutine("ChangeTipText");
		this.StopCoroutine("MovePuzzle");
		this.StopCoroutine("DownLoadStart");
		this.StopCoroutine("DownLoadComplete");
	}
	
	void OnDisable()
	{
		// Does the same cleanup as OnDestroy except closing the popup, so deactivating the screen
		// detaches it from the progress event.
		PritevioPlatform.GetContentResourceController().OnDownLoadProgressEvent -= new EpisodeDownloadController.DelegateDownLoadProgress( ShowProgress );
		this.StopCoroutine("ChangeTipText");
		this.StopCoroutine("MovePuzzle");
		this.StopCoroutine("DownLoadStart");
		this.StopCoroutine("DownLoadComplete");
	}

	void Start () {}
}
