/*
 * Plays one-off narration clips for a level, and publishes in the static recordingOver whether the
 * source is silent. FixedUpdate refreshes that flag first. It then plays the welcome line and the
 * line for a first meal, and a damage death line. OnTriggerStay2D plays the wolves, longing and
 * house lines once each.
 */
using UnityEngine;

public class polarBearNarrationsLevel6 : MonoBehaviour {
	public GameObject bear;
	public GameObject hitBox;
	public AudioSource audioSource;
	public AudioClip welcome;
	public bool welcomebool;
	public AudioClip bearHungry;
	public bool bearHungrybool;
	public AudioClip seegarbage;
	public bool seegarbagebool;
	public AudioClip eatgarbage;
	public bool eatgarbagebool;
	public AudioClip longing;
	public bool longingbool;
	public AudioClip seeWolves;
	public bool seeWolvesbool;
	public AudioClip diedofdamage;
	public bool diedofdamagebool;
	public AudioClip seeHouse;
	public bool seeHousebool;
	public bool canSayTime;
	public float recordTime;
	/// <summary>
	/// This is static, so it is shared across instances and resets to false when Start runs.
	/// </summary>
	public static bool recordingOver;
	
	// Use this for initialization
	void Start () {
		bear = this.gameObject;
		welcomebool = true;
		bearHungrybool = true;
		seegarbagebool = true;
		eatgarbagebool = true;
		longingbool = true;
		seeWolvesbool = true;
		diedofdamagebool = true;
		seeHousebool = true;
		canSayTime = false;
		recordingOver = false;
	}
	
	void FixedUpdate () {
		// The flag is updated at the start of each step, before this step's checks can start a
		// clip.
		if (audioSource.isPlaying)
		{
			recordingOver = false;
		}
		
		else
		{
			recordingOver = true;
		}
		
		if (openingCamMovement.canBeginGame && !audioSource.isPlaying)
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
				
				// A belly above 0 plays this line and also retires seegarbage.
				if (eatgarbagebool && bear.GetComponent<polarBear>().belly > 0)
				{
					audioSource.PlayOneShot(eatgarbage);
					eatgarbagebool = false;
					seegarbagebool = false;
				}
			}
		}
		if (openingCamMovement.canBeginGame)
		{
			// Only a damage death, at 5 or more, has a line here, and it stops any current clip.
			if (bear.GetComponent<polarBear>().freeze && diedofdamagebool && hitBox.GetComponent<hitBoxScript>().damage >= 5)
			{
				audioSource.Stop();
				audioSource.PlayOneShot(diedofdamage);
				diedofdamagebool = false;
			}
		}
	}
	
	void OnTriggerStay2D (Collider2D col){
		if (openingCamMovement.canBeginGame && !audioSource.isPlaying)
		{
			if (!bear.GetComponent<polarBear>().freeze && !bear.GetComponent<polarBear>().canBlackOut)
			{
				if (seeWolvesbool && col.gameObject.tag == "seewolves")
				{
					audioSource.PlayOneShot(seeWolves);
					seeWolvesbool = false;
				}
				
				if (longingbool && col.gameObject.tag == "longing")
				{
					audioSource.PlayOneShot(longing);
					longingbool = false;
				}
				
				if (seeHousebool && col.gameObject.tag == "seehouse")
				{
					audioSource.PlayOneShot(seeHouse);
					seeHousebool = false;
				}
			}
		}
	}
}
