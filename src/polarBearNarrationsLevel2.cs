/*
 * Plays one-off narration clips for a level, driven by the bear's own state. Each clip has a bool
 * that Start sets to true and that is cleared once the clip plays, so each line is heard at most
 * once per scene load. FixedUpdate plays gameplay lines only after openingCamMovement.canBeginGame
 * is set and the source is silent, and not while the bear is frozen or blacking out. It then
 * checks the death and credits lines, which cut off any current clip. OnTriggerStay2D adds the
 * ship line.
 */
using UnityEngine;

public class polarBearNarrationsLevel2 : MonoBehaviour {
	public GameObject bear;
	public GameObject hitBox;
	public AudioSource audioSource;
	public AudioClip welcome;
	public bool welcomebool;
	public AudioClip noticeship;
	public bool noticeshipbool;
	public AudioClip firstseal;
	public bool firstsealbool;
	public AudioClip someswimming;
	public bool someswimmingbool;
	public AudioClip lotswimming;
	public bool lotswimmingbool;
	public AudioClip sixsealseaten;
	public bool sixsealseatenbool;
	public AudioClip oneFourthTime;
	public bool oneFourthTimebool;
	public AudioClip twoFourthTime;
	public bool twoFourthTimebool;
	public AudioClip threeFourthTime;
	public bool threeFourthTimebool;
	public AudioClip tenSecTimeEnoughSeals;
	public bool tenSecTimeEnoughSealsbool;
	public AudioClip tenSecTimeNotEnoughSeals;
	public bool tenSecTimeNotEnoughSealsbool;
	public AudioClip diesHungry;
	public bool diesHungrybool;
	public AudioClip diesFull;
	public bool diesFullbool;
	public AudioClip endCredits;
	public bool endCreditsbool;
	public bool canSayTime;
	public float recordTime;
	
	// Use this for initialization
	void Start () {
		// Start overwrites any Inspector value, so this component has to sit on the object that
		// also carries polarBear.
		bear = this.gameObject;
		welcomebool = true;
		noticeshipbool = true;
		firstsealbool = true;
		someswimmingbool = true;
		lotswimmingbool = true;
		sixsealseatenbool = true;
		oneFourthTimebool = true;
		twoFourthTimebool = true;
		threeFourthTimebool = true;
		tenSecTimeEnoughSealsbool = true;
		tenSecTimeNotEnoughSealsbool = true;
		diesHungrybool = true;
		diesFullbool = true;
		endCreditsbool = true;
		canSayTime = false;
	}
	
	void FixedUpdate () {
		// While any clip plays, this whole block is skipped. A line whose condition is met then
		// waits for a silent step and plays only if its condition still holds.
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
				
				if (firstsealbool && bear.GetComponent<polarBear>().belly >= 1)
				{
					audioSource.PlayOneShot(firstseal);
					firstsealbool = false;
				}
				
				// The bounds are strict, so at exactly 18 seconds neither swimming line qualifies.
				if (bear.GetComponent<polarBear>().TimeSpentSwimming > 5 && bear.GetComponent<polarBear>().TimeSpentSwimming < 18 && someswimmingbool)
				{
					audioSource.PlayOneShot(someswimming);
					someswimmingbool = false;
				}
				
				if (bear.GetComponent<polarBear>().TimeSpentSwimming > 18 && lotswimmingbool)
				{
					audioSource.PlayOneShot(lotswimming);
					// Past 18 seconds the short-swim line is retired as well. If the 5 to 18
					// window passed during other narration, only this line is heard.
					someswimmingbool = false;
					lotswimmingbool = false;
				}
				
				if (sixsealseatenbool && bear.GetComponent<polarBear>().belly >= 6)
				{
					audioSource.PlayOneShot(sixsealseaten);
					sixsealseatenbool = false;
				}
				
				// This re-check keeps the time lines from starting while a clip is playing,
				// including one started earlier in this step.
				if (!audioSource.isPlaying) //if there's no narration
				{
					// The offsets count from currentLevelTime and apply only while
					// recordLevelBeginTime is false. With currentLevelTime = 2, this fires after
					// 60.875 s since level load, the next at 119.75 s and the third at 178.625 s.
					if( (( bear.GetComponent<polarBear>().currentLevelTime + 58.875f < Time.timeSinceLevelLoad ) && !bear.GetComponent<polarBear>().recordLevelBeginTime ) && oneFourthTimebool && canSayTime)
					{
						audioSource.PlayOneShot(oneFourthTime);
						oneFourthTimebool = false;
					}
					
					if (((bear.GetComponent<polarBear>().currentLevelTime + 58.875f + 58.875f < Time.timeSinceLevelLoad ) && !bear.GetComponent<polarBear>().recordLevelBeginTime) && twoFourthTimebool && canSayTime)
					{
						audioSource.PlayOneShot(twoFourthTime);
						twoFourthTimebool = false;						
					}
					
					if (((bear.GetComponent<polarBear>().currentLevelTime + 58.875f + 58.875f + 58.875f < Time.timeSinceLevelLoad ) && !bear.GetComponent<polarBear>().recordLevelBeginTime) && threeFourthTimebool && canSayTime)
					{
						audioSource.PlayOneShot(threeFourthTime);
						threeFourthTimebool = false;
					}
					
					// 225.5 is 10 s short of four steps of 58.875 (235.5). A belly of 5 or less
					// picks this clip and 6 or more picks the other; each branch clears both
					// bools.
					if (((bear.GetComponent<polarBear>().currentLevelTime + 225.5f < Time.timeSinceLevelLoad ) && !bear.GetComponent<polarBear>().recordLevelBeginTime) && tenSecTimeNotEnoughSealsbool && bear.GetComponent<polarBear>().belly <= 5 && canSayTime)
					{
						audioSource.PlayOneShot(tenSecTimeNotEnoughSeals);
						tenSecTimeNotEnoughSealsbool = false;
						tenSecTimeEnoughSealsbool = false; //so only one of the two messages plays
					}
					
					else if (((bear.GetComponent<polarBear>().currentLevelTime + 225.5f < Time.timeSinceLevelLoad ) && !bear.GetComponent<polarBear>().recordLevelBeginTime) && tenSecTimeEnoughSealsbool && bear.GetComponent<polarBear>().belly >= 6 && canSayTime)
					{
						audioSource.PlayOneShot(tenSecTimeEnoughSeals);
						tenSecTimeNotEnoughSealsbool = false; //so only one of the two messages plays
						tenSecTimeEnoughSealsbool = false;
					}
				}
			}
		}
		// This block runs even while a clip plays, because each of these lines stops the current
		// narration first.
		if (openingCamMovement.canBeginGame) //narrations upon death
		{
			// Both death lines need damage below 5. Because each clears both bools, only one of
			// them is spoken while freeze stays true.
			if (bear.GetComponent<polarBear>().freeze && diesFullbool && bear.GetComponent<polarBear>().belly >= 6 && hitBox.GetComponent<hitBoxScript>().damage < 5)
			{
				audioSource.Stop();
				audioSource.PlayOneShot(diesFull);
				diesHungrybool = false;
				diesFullbool = false;
			}
			
			if (bear.GetComponent<polarBear>().freeze && diesHungrybool && bear.GetComponent<polarBear>().belly <= 5 && hitBox.GetComponent<hitBoxScript>().damage < 5)
			{
				audioSource.Stop();
				audioSource.PlayOneShot(diesHungry);
				diesHungrybool = false;
				diesFullbool = false;
			}
			
			if (bear.GetComponent<polarBear>().canBlackOut && endCreditsbool)
			{
				audioSource.Stop();
				audioSource.PlayOneShot(endCredits);
				endCreditsbool = false;
			}
		}
	}
	
	void OnTriggerStay2D (Collider2D col){
		//SHIP TO NOTICE:
		if (openingCamMovement.canBeginGame && !audioSource.isPlaying)
		{
			if (!bear.GetComponent<polarBear>().freeze && !bear.GetComponent<polarBear>().canBlackOut && noticeshipbool && col.gameObject.tag == "shipTrigger")
			{
				audioSource.PlayOneShot(noticeship);
				noticeshipbool = false;
			}
		}
	}
}
