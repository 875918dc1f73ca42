/*
 * Plays one-off narration clips for a level with a parent-and-cub area, a rotting seal and a
 * second barge. Each clip has a bool that Start sets to true and that is cleared after the clip
 * plays. FixedUpdate handles the welcome, cub-sequence, belly and time lines while the source is
 * silent and the bear is neither frozen nor blacking out. It then checks the death and credits
 * lines, which stop the current clip. OnTriggerStay2D plays lines on entering tagged colliders.
 * The cub lines read parentAreaNumber and angryParent on polarBear, and the static
 * hitBoxScript.attackedByBear.
 */
using UnityEngine;

public class polarBearNarrationsLevel4 : MonoBehaviour {
	public GameObject bear;
	public GameObject hitBox;
	public AudioSource audioSource;
	public AudioClip welcome;
	public bool welcomebool;
	public AudioClip rottingSeal;
	public bool rottingsealbool;
	public AudioClip seesparentcub;
	public bool seesparentcubbool;
	public AudioClip eatCub;
	public bool eatCubbool;
	public AudioClip leaveChildlessTerritory;
	public bool leaveChildlessTerritorybool;
	public AudioClip secondbarge;
	public bool secondbargebool;
	public AudioClip parentinjury;
	public bool parentinjurybool;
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
	public AudioClip diedofdamage;
	public bool diedofdamagebool;
	public bool canSayTime;
	public float recordTime;
	public bool inWolfTerritory;
	
	// Use this for initialization
	void Start () {
		// Start needs polarBear on this same object, since every check fetches it through bear.
		bear = this.gameObject;
		welcomebool = true;
		rottingsealbool = true;
		seesparentcubbool = true;
		eatCubbool = true;
		leaveChildlessTerritorybool = true;
		secondbargebool = true;
		parentinjurybool = true;
		sixsealseatenbool = true;
		oneFourthTimebool = true;
		twoFourthTimebool = true;
		threeFourthTimebool = true;
		tenSecTimeEnoughSealsbool = true;
		tenSecTimeNotEnoughSealsbool = true;
		diesHungrybool = true;
		diesFullbool = true;
		endCreditsbool = true;
		diedofdamagebool = true;
		canSayTime = false;
		inWolfTerritory = false;
	}
	
	void FixedUpdate () {
		// The outer silence test means a line whose condition holds during other narration is
		// delayed, not dropped, as long as its condition still holds when the source goes quiet.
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
				
				// The cub clip plays while parentAreaNumber is 1 or more and angryParent is set.
				// Leaving the area, at 0 or less, plays the leave line or the injury line instead.
				if (eatCubbool && bear.GetComponent<polarBear>().parentAreaNumber >= 1 && bear.GetComponent<polarBear>().angryParent)
				{
					audioSource.PlayOneShot(eatCub);
					eatCubbool = false;
				}
				
				// Leaving unhurt, the leave line also retires the cub clip and the injury clip, so
				// the cub sequence ends there.
				if (leaveChildlessTerritorybool && bear.GetComponent<polarBear>().parentAreaNumber <= 0 && bear.GetComponent<polarBear>().angryParent && !hitBoxScript.attackedByBear)
				{
					audioSource.PlayOneShot(leaveChildlessTerritory);
					eatCubbool = false;
					leaveChildlessTerritorybool = false;
					parentinjurybool = false;
				}
				
				// Leaving after a parent has hurt the bear plays the injury line instead. The
				// injury line and the leave line each cancel the other, so only one of them plays.
				if (parentinjurybool && bear.GetComponent<polarBear>().parentAreaNumber <= 0 && hitBoxScript.attackedByBear)
				{
					audioSource.PlayOneShot(parentinjury);
					parentinjurybool = false;
					leaveChildlessTerritorybool = false;
				}
				
				// Six or more in belly is the same split the last-seconds and death lines use
				// between the two outcomes.
				if (sixsealseatenbool && bear.GetComponent<polarBear>().belly >= 6)
				{
					audioSource.PlayOneShot(sixsealseaten);
					sixsealseatenbool = false;
				}
				
				// Re-checked so that a cub or belly line started earlier in this step is not
				// overlapped by a time line.
				if (!audioSource.isPlaying) //if there's no narration
				{
					// Each threshold adds 58.875 s to currentLevelTime; with currentLevelTime = 0,
					// the lines fall at 58.875, 117.75 and 176.625 s since level load.
					if( (( bear.GetComponent<polarBear>().currentLevelTime + 58.875f < Time.timeSinceLevelLoad ) && !bear.GetComponent<polarBear>().recordLevelBeginTime ) && oneFourthTimebool && canSayTime)
					{
						audioSource.PlayOneShot(oneFourthTime);
						oneFourthTimebool = false;
						print("yes");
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
					
					// At 225.5 s, 10 s before four steps (235.5), one of two lines plays, chosen
					// by a belly of 5 or less or of 6 or more. Both bools are cleared either way.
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
		if (openingCamMovement.canBeginGame) //narrations upon death
		{
			// The hunger-or-full death lines need damage below 5; diedofdamage takes 5 or more.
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
			
			// Credits follow canBlackOut alone, even if a death line is mid-play, because Stop
			// cuts it off.
			if (bear.GetComponent<polarBear>().canBlackOut && endCreditsbool)
			{
				audioSource.Stop();
				audioSource.PlayOneShot(endCredits);
				endCreditsbool = false;
			}
			
			if (bear.GetComponent<polarBear>().freeze && diedofdamagebool && hitBox.GetComponent<hitBoxScript>().damage >= 5)
			{
				audioSource.Stop();
				audioSource.PlayOneShot(diedofdamage);
				diedofdamagebool = false;
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D col){
	}
	
	void OnTriggerStay2D (Collider2D col){
		if (openingCamMovement.canBeginGame && !audioSource.isPlaying)
		{
			if (!bear.GetComponent<polarBear>().freeze && !bear.GetComponent<polarBear>().canBlackOut)
			{
				if (col.gameObject.tag == "rot" && rottingsealbool)
				{
					audioSource.PlayOneShot(rottingSeal);
					rottingsealbool = false;
				}
				
				// Seeing the parent and cub narrates only while neither the cub line nor the leave
				// line has been retired, so it cannot follow the cub sequence.
				if (col.gameObject.tag == "parentcub" && seesparentcubbool && eatCubbool && leaveChildlessTerritorybool)
				{
					audioSource.PlayOneShot(seesparentcub);
					seesparentcubbool = false;
				}
				
				// Each tagged line plays once, on the first silent physics step the bear overlaps
				// a collider with that tag.
				if (col.gameObject.tag == "boattwo" && secondbargebool)
				{
					audioSource.PlayOneShot(secondbarge);
					secondbargebool = false;
				}
			}
		}
	}
}
