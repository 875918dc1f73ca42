/*
 * Plays one-off narration clips for a wolf level, each guarded by a bool that Start sets and that
 * is cleared after its single play. FixedUpdate covers the welcome, wolf-territory, damage, belly
 * and time lines while the source is silent and the bear is active. It then checks the death and
 * credits lines, which stop any current clip. OnTriggerEnter2D sets inWolfTerritory, and
 * OnTriggerStay2D plays the "wolf nearby" line only while that flag is still false.
 */
using UnityEngine;

public class polarBearNarrationsLevel3 : MonoBehaviour {
	public GameObject bear;
	public GameObject hitBox;
	public AudioSource audioSource;
	public AudioClip welcome;
	public bool welcomebool;
	public AudioClip noticewolf;
	public bool noticewolfbool;
	public AudioClip wolfterritory;
	public bool wolfterritorybool;
	public AudioClip wolfgoback;
	public bool wolfgobackbool;
	public AudioClip damagedtwo;
	public bool damagedtwobool;
	public AudioClip damagedfour;
	public bool damagedfourbool;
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
	/// <summary>
	/// Set by OnTriggerEnter2D and never cleared here, so after the first entry it stays true for
	/// the rest of the scene.
	/// </summary>
	public bool inWolfTerritory;
	
	// Use this for initialization
	void Start () {
		bear = this.gameObject;
		welcomebool = true;
		noticewolfbool = true;
		wolfterritorybool = true;
		wolfgobackbool = true;
		damagedtwobool = true;
		damagedfourbool = true;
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
				
				// The territory line needs wolfTerritoryNumber to be 1 or more after entry. The
				// go-back line below needs it to be 0 or less after entry, so it can play once the
				// number drops back.
				if (wolfterritorybool && bear.GetComponent<polarBear>().wolfTerritoryNumber >= 1 && inWolfTerritory)
				{
					audioSource.PlayOneShot(wolfterritory);
					wolfterritorybool = false;
				}
				
				if (wolfgobackbool && bear.GetComponent<polarBear>().wolfTerritoryNumber <= 0 && inWolfTerritory)
				{
					audioSource.PlayOneShot(wolfgoback);
					wolfgobackbool = false;
				}
				
				// Damage must equal 2 exactly, so if a step jumps damage from 1 to 3 this line
				// never plays.
				if (damagedtwobool && hitBox.GetComponent<hitBoxScript>().damage == 2 && bear.GetComponent<polarBear>().wolfTerritoryNumber <= 0) //when wolf territory doesn't mess up damage count
				{
					audioSource.PlayOneShot(damagedtwo);
					damagedtwobool = false;
				}
				
				if (damagedfourbool && hitBox.GetComponent<hitBoxScript>().damage == 4 && bear.GetComponent<polarBear>().wolfTerritoryNumber <= 0)//when wolf territory doesn't mess up damage count
				{
					audioSource.PlayOneShot(damagedfour);
					// The damage-four line also retires the damage-two line, so a later return to
					// damage 2 stays silent.
					damagedtwobool = false;
					damagedfourbool = false;
				}
				
				if (sixsealseatenbool && bear.GetComponent<polarBear>().belly >= 6)
				{
					audioSource.PlayOneShot(sixsealseaten);
					sixsealseatenbool = false;
				}
				
				if (!audioSource.isPlaying) //if there's no narration
				{
					// With currentLevelTime = 10, the three time lines fire after 68.875, 127.75
					// and 186.625 s since level load, and only while recordLevelBeginTime is
					// false.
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
					
					// The last-seconds line fires at 225.5 s past currentLevelTime. The belly
					// picks the clip (5 or less, or 6 or more), and either branch clears both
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
		if (openingCamMovement.canBeginGame) //narrations upon death
		{
			// The starvation lines need damage below 5 and diedofdamage needs 5 or more, so a
			// frozen bear gets only one kind of death line.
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
			
			// Credits need only canBlackOut; they are not gated on freeze or on silence.
			if (bear.GetComponent<polarBear>().canBlackOut && endCreditsbool)
			{
				audioSource.Stop();
				audioSource.PlayOneShot(endCredits);
				endCreditsbool = false;
			}
			
			// This comes after the credits check, so if both hold in the same step, its Stop cuts
			// off the credits clip.
			if (bear.GetComponent<polarBear>().freeze && diedofdamagebool && hitBox.GetComponent<hitBoxScript>().damage >= 5)
			{
				audioSource.Stop();
				audioSource.PlayOneShot(diedofdamage);
				diedofdamagebool = false;
			}
		}
	}
	
	//in Wolf Territory bool (doesn't matter if there)
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "wolfTerritory")
		{
			inWolfTerritory = true;
		}
	}
	
	void OnTriggerStay2D (Collider2D col){
		//WOLF NEAR TO NOTICE:
		if (openingCamMovement.canBeginGame && !audioSource.isPlaying)
		{
			// The "wolfNearby" line can play only before the bear has entered a wolf territory
			// collider.
			if (!bear.GetComponent<polarBear>().freeze && !bear.GetComponent<polarBear>().canBlackOut && col.gameObject.tag == "wolfNearby" && noticewolfbool && !inWolfTerritory)
			{
				audioSource.PlayOneShot(noticewolf);
				noticewolfbool = false;
			}
		}
	}
}
