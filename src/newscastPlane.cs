/*
 * Plays an end-of-level newscast and raises a fade-out flag about two seconds before it ends. Each
 * physics tick, once creditsScript.cueNewscast is set, it shows the screen renderer. It then picks
 * video1 or video2 from levelController.thisLevel and a saved GameSave choice, and sets how long
 * that video lasts. It stamps the start time on the first cued tick only. levelFadeOut is
 * recomputed every tick from that stamp.
 */
using UnityEngine;
using UnityEngine.UI;

public class newscastPlane : MonoBehaviour {

	public GameObject video1;
	public GameObject video2;
	public Renderer rend;
	public float videoWaitTime;
	public float recordTime;
	public bool canRecordTime;
	public bool levelFadeOut;
	public GameObject blackBG;
	public bool fadeCheck;
	public AudioSource audioSource;
	public AudioClip news1;

	// Use this for initialization
	void Start () {
		GameSave.gameSave.Load ();
		levelFadeOut = false;
		rend.enabled = false;
		canRecordTime = true;
		fadeCheck = true;
		// The huge placeholder keeps the fade test false until a real start time is stamped.
		recordTime = 100000f;
	}
	
	void FixedUpdate () {
		if(fadeCheck){
			// fadeCheck is set in Start and not cleared here, so levelFadeOut drops back to false
			// every tick and stays true only while the timing test below holds.
			levelFadeOut = false;
		}
		if(creditsScript.cueNewscast){
			rend.enabled = true;
		}
		if(levelController.thisLevel == 1 && creditsScript.cueNewscast){
			video2.SetActive(true);
			videoWaitTime = 57f;
			// canRecordTime lets the start time (and, on level 1 only, the news1 clip) be taken
			// just once. Later cued ticks keep reactivating the video without restamping.
			if(canRecordTime){
				audioSource.PlayOneShot(news1);
				recordTime = Time.time;
				canRecordTime = false;
			}
		}
		if(levelController.thisLevel == 2 && creditsScript.cueNewscast){
			if(GameSave.gameSave.swamMuch == false){
				video1.SetActive(true);
				videoWaitTime = 49f;
			}else{
				video2.SetActive(true);
				videoWaitTime = 48f;
			}
			if(canRecordTime){
				recordTime = Time.time;
				canRecordTime = false;
			}
		}
		if(levelController.thisLevel == 3 && creditsScript.cueNewscast){
			if(GameSave.gameSave.diedToWolves == false){
				video1.SetActive(true);
				videoWaitTime = 52f;
			}else{
				video2.SetActive(true);
				videoWaitTime = 53f;
			}
			if(canRecordTime){
				recordTime = Time.time;
				canRecordTime = false;
			}
		}
		if(levelController.thisLevel == 4 && creditsScript.cueNewscast){
			if(GameSave.gameSave.ateBabies == false){
				video1.SetActive(true);
				videoWaitTime = 44f;
			}else{
				video2.SetActive(true);
				videoWaitTime = 53f;
			}
			if(canRecordTime){
				recordTime = Time.time;
				canRecordTime = false;
			}
		}
		if(levelController.thisLevel == 5 && creditsScript.cueNewscast){
			if(GameSave.gameSave.diedToOil == false){
				video1.SetActive(true);
				videoWaitTime = 46f;
			}else{
				video2.SetActive(true);
				videoWaitTime = 46f;
			}
			if(canRecordTime){
				recordTime = Time.time;
				canRecordTime = false;
			}
		}
		// For example, level 1 cued at Time.time 10 with a 57 s wait starts fading once Time.time
		// passes 65. On a level outside 1–5 no start time is stamped, so this never fires.
		if(canRecordTime == false && creditsScript.cueNewscast && recordTime + videoWaitTime - 2f < Time.time){
			levelFadeOut = true;
		}
	}
}
