/*
 * Holds thirteen carrot objects behind two calls: aniPlay starts the carrot_scale_01 clip on each
 * through its legacy Animation component, and aniStop halts every animation on each; Start and
 * Update do nothing.
 */
using UnityEngine;

public class carrot_ani : MonoBehaviour {

	public GameObject carrot01;
	public GameObject carrot02;
	public GameObject carrot03;
	public GameObject carrot04;
	public GameObject carrot05;
	public GameObject carrot06;
	public GameObject carrot07;
	public GameObject carrot08;
	public GameObject carrot09;
	public GameObject carrot10;
	public GameObject carrot11;
	public GameObject carrot12;
	public GameObject carrot13;
	
	/// <summary>
	/// Every carrot field must be assigned, since each one is dereferenced without a null check.
	/// </summary>
	void aniPlay(){
		carrot01.animation.Play("carrot_scale_01");
		carrot02.animation.Play("carrot_scale_01");
		carrot03.animation.Play("carrot_scale_01");
		carrot04.animation.Play("carrot_scale_01");
		carrot05.animation.Play("carrot_scale_01");
		carrot06.animation.Play("carrot_scale_01");
		carrot07.animation.Play("carrot_scale_01");
		carrot08.animation.Play("carrot_scale_01");
		carrot09.animation.Play("carrot_scale_01");
		carrot10.animation.Play("carrot_scale_01");
		carrot11.animation.Play("carrot_scale_01");
		carrot12.animation.Play("carrot_scale_01");
		carrot13.animation.Play("carrot_scale_01");
	}
	
	/// <summary>
	/// Stop without a clip name halts all clips on each carrot, not only the scale clip.
	/// </summary>
	void aniStop(){
		carrot01.animation.Stop();
		carrot02.animation.Stop();
		carrot03.animation.Stop();
		carrot04.animation.Stop();
		carrot05.animation.Stop();
		carrot06.animation.Stop();
		carrot07.animation.Stop();
		carrot08.animation.Stop();
		carrot09.animation.Stop();
		carrot10.animation.Stop();
		carrot11.animation.Stop();
		carrot12.animation.Stop();
		carrot13.animation.Stop();
	}
	
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {

	
	}
}
