/*
 * Plays one-off narration clips for an oil level, driven by the static polarBear.polarOilLevel and
 * the bear's belly. Each clip has a bool that Start sets and that is cleared after one play.
 * FixedUpdate steps through oil thresholds at 0.75, 0.5 and 0.25 while the source is silent and
 * the bear is active, then checks credits and the oil death line. OnTriggerStay2D plays lines for
 * tagged areas.
 */
using UnityEngine;

public class polarBearNarrationsLevel5 : MonoBehaviour {
	public GameObject bear;
	public AudioSource audioSource;
	public AudioClip welcome;
	public bool welcomebool;
	public AudioClip oilCover;
	public bool oilcoverbool;
	public AudioClip explore;
	public bool explorebool;
	public AudioClip deadbarge;
	public bool deadbargebool;
	public AudioClip findseal;
	public bool findsealbool;
	public AudioClip eatSeal;
	public bool eatSealbool;
	public AudioClip oneFourOil;
	public bool oneFourOilbool;
	public AudioClip twoFourOil;
	public bool twoFourOilbool;
	public AudioClip threeFourOilNoSeal;
	public bool threeFourOilNoSealbool;
	public AudioClip threeFourOilSeal;
	public bool threeFourOilSealbool;
	public AudioClip diedOfOil;
	public bool diedOfOilbool;
	public AudioClip endCredits;
	public bool endCreditsbool;
	public bool canSayTime;
	public float recordTime;
	
	// Use this for initialization
	void Start () {
		bear = this.gameObject;
		welcomebool = true;
		oilcoverbool = true;
		explorebool = true;
		deadbargebool = true;
		findsealbool = true;
		eatSealbool = true;
		oneFourOilbool = true;
		twoFourOilbool = true;
		threeFourOilNoSealbool = true;
		threeFourOilSealbool = true;
		diedOfOilbool = true;
		endCreditsbool = true;
		canSayTime = false;
	}
	
	void FixedUpdate () {
		if (openingCamMovement.canBeginGame && !audioSource.isPlaying) //Miscl narrations not in level 6
		{
			canSayTime = true;
			if (!bear.GetComponent<polarBear>().freeze && !bear.GetComponent<polarBear>().canBlackOut)
			{
				if (welcomebool)
				{
					audioSource.Stop();
					audioSource.PlayOneShot(welcome);
					welcomebool = false;
				}
				
				if (eatSealbool && bear.GetComponent<polarBear>().belly > 0)
				{
					audioSource.PlayOneShot(eatSeal);
					eatSealbool = false;
				}
				
				// The tests use less-than-or-equal and do not depend on each other, so if oil
				// falls from 0.8 to 0.4 between steps, both the 0.75 and 0.5 lines start in the
				// same step.
				if (oneFourOilbool && polarBear.polarOilLevel <= 0.75f)
				{
					audioSource.PlayOneShot(oneFourOil);
					oneFourOilbool = false;
				}
				
				if (twoFourOilbool && polarBear.polarOilLevel <= 0.5f)
				{
					audioSource.PlayOneShot(twoFourOil);
					twoFourOilbool = false;
				}
				
				// At 0.25 or below, the belly picks the line: 0 or less gives the no-seal clip and
				// above 0 gives the seal clip. Either branch clears both bools.
				if (threeFourOilNoSealbool && polarBear.polarOilLevel <= 0.25f && bear.GetComponent<polarBear>().belly <= 0)
				{
					audioSource.PlayOneShot(threeFourOilNoSeal);
					threeFourOilSealbool = false; //so only one can play
					threeFourOilNoSealbool = false;
				}
				
				else if (threeFourOilSealbool && polarBear.polarOilLevel <= 0.25f && bear.GetComponent<polarBear>().belly > 0)
				{
					audioSource.PlayOneShot(threeFourOilSeal);
					threeFourOilSealbool = false;//so only one can play
					threeFourOilNoSealbool = false;
				}
			}
		}
		// These lines run even during narration and stop it before playing.
		if (openingCamMovement.canBeginGame) //narrations upon death
		{			
			if (bear.GetComponent<polarBear>().canBlackOut && endCreditsbool)
			{
				audioSource.Stop();
				audioSource.PlayOneShot(endCredits);
				endCreditsbool = false;
			}
			
			// This needs the bear frozen and oil at or below zero. Because it comes after the
			// credits check, it cuts off credits that started in the same step.
			if (bear.GetComponent<polarBear>().freeze && diedOfOilbool && polarBear.polarOilLevel <= 0.00f)
			{
				audioSource.Stop();
				audioSource.PlayOneShot(diedOfOil);
				diedOfOilbool = false;
			}
		}
	}
	
	void OnTriggerStay2D (Collider2D col){
		if (openingCamMovement.canBeginGame && !audioSource.isPlaying)
		{
			if (!bear.GetComponent<polarBear>().freeze && !bear.GetComponent<polarBear>().canBlackOut)
			{
				// The four tags are independent, so each area line plays once, on the first silent
				// step inside its collider.
				if (oilcoverbool && col.gameObject.tag == "oilCovered")
				{
					audioSource.PlayOneShot(oilCover);
					oilcoverbool = false;
				}
				
				if (explorebool && col.gameObject.tag == "explore")
				{
					audioSource.PlayOneShot(explore);
					explorebool = false;
				}
				
				if (deadbargebool && col.gameObject.tag == "deadbarge")
				{
					audioSource.PlayOneShot(deadbarge);
					deadbargebool = false;
				}
				
				if (findsealbool && col.gameObject.tag == "findseal")
				{
					audioSource.PlayOneShot(findseal);
					findsealbool = false;
				}
			}
		}
	}
}
