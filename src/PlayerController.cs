using UnityEngine;

public class PlayerController : MonoBehaviour {
	public GUIText countText;
	public GUIText winText;				/* Win text - win message */
	public GUIText pilotSpeech;
	public GUITexture crosshair;		/* Crosshair texture */
	public AudioClip ammoPickup;		/* Audioclip for pickup purposes */
	private int count;					/* Incremental integer counter - fill count */
	public int targetObjects;			/* Objects to collect in a level */
	private int thisLevel;				/* Currentwhich level we're in */
	public GameObject pickUpObjects;	/* Pickup objects - activated when the pilot asks for them */
	public Camera carCamera;			/* Car camera */
	public GameObject car;				/* Car object */
	private bool lvlComplete;			/* Check if level is complete */
	private float completeTimer;		/* Timer to complete level */
	private float completeCounter;		/* Counter to complete level */
	private Transform launcher;			/* Grenade launcher */
	public GameObject pistol;			/* Pistol in scene */
	public GameObject smg;				/* SMG in scene */

	// Use this for initialization
	void Start () {
		// Reads the static flag so a SMG found on an earlier level stays equipped after the next
		// scene loads.
		pistol.SetActive(!Variables.smgPickedUp);	/* Hide pistol on pickup */
		smg.SetActive (Variables.smgPickedUp);		/* Show SMG on pickup */
		count = 0;						/* Initialize pickup object variable */
		SetCountText ();				/* Sets Objects found text to be displayed */
		winText.text = string.Empty;	/* Remove win text mess */
		pilotSpeech.text = string.Empty;/* Remove pilot text mess */
		thisLevel = Application.loadedLevel; /* Check which level we're in */
		lvlComplete = false;			/* Level not complete */
		carCamera.enabled = false;		/* Disable car camera */
	}
	
	// Update is called once per frame
	void Update () {
		if(lvlComplete)
		{
			/* Let the car leave the garage */
			completeCounter += Time.deltaTime;

			/* Exit the scene when the car leaves */
			if(completeCounter >= completeTimer)
			{
				/* Gotta release the gamecursor, game ended */
				if(thisLevel == 3)
				{
					// On level 3 the cursor is unlocked and shown before loading the next scene,
					// since play ends there.
					Screen.lockCursor 	= false;
					Screen.showCursor 	= true;
					Application.LoadLevel(thisLevel + 1);
				}
				else
				{
					Application.LoadLevel(thisLevel + 1);
				}
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		/* If the player hits an ammo pack, grab it */
		if(other.gameObject.tag == "Ammo")
		{
			// Looked up by name on every ammo pickup; a missing "launcher" object makes this
			// throw.
			launcher = GameObject.Find("launcher").transform;
			launcher.SendMessage("AmmoFound");
			other.gameObject.SetActive(false);
			audio.clip = ammoPickup;
			audio.PlayOneShot(audio.clip);
		}
		/* If the player hits a pickup, then there's one less to find :> */
		if(other.gameObject.tag == "PickUp")
		{
			other.gameObject.SetActive(false);
			// Count has no upper bound check; each pickup is disabled first so the same object
			// cannot be counted twice.
			count++;
			SetCountText();
		}

		/* If the player finds the SMG */
		if(other.gameObject.tag == "Gun")
		{
			other.gameObject.SetActive(false);
			pistol.SetActive(false);			/* Hide pistol */
			smg.SetActive (true);				/* Show SMG */
			Variables.smgPickedUp = true;		/* Pickup found */
		}

		/* If we collide with the car, and we've found everything, leave. */
		if(other.gameObject.name == "Car" && count >= targetObjects)
		{
			// Moves the player out of the way so the car camera scene plays without them.
			transform.position = new Vector3(1262f, -10f, 1363f);
			winText.enabled = false;
			crosshair.enabled = false;
			carCamera.enabled = true;
			if(thisLevel == 1)
			{
				car.animation.Play("carLeavingLvl1");
			}
			else if(thisLevel == 2)
			{
				car.animation.Play("carLeavingLvl2");
			}
			// The clip length is taken from the car's default animation clip, not necessarily the
			// one just played, so the exit delay follows that clip.
			completeTimer = car.animation.clip.length;
			completeCounter = 0f;
			lvlComplete = true;

			audio.Stop();
		}

		if(other.gameObject.name == "HelicopteroCompleto" && count < targetObjects)
		{
			/* Pilot Dialogue */
			pilotSpeech.text = "Hey, you! We can leave anytime, but we're both wounded here.\nTry and find some medkits, gas and a wrench around.";
			pilotSpeech.color = Color.yellow;
			pilotSpeech.gameObject.SetActive(true);
			
			/* Enable pickup objects */
			pickUpObjects.SetActive(true);
		}
		
		if(other.gameObject.name == "HelicopteroCompleto" && count >= targetObjects)
		{
			transform.position = new Vector3(transform.position.x, -10f, transform.position.z);
			winText.enabled = false;
			crosshair.enabled = false;
			carCamera.enabled = true;
			car.animation.Play("helicopteroLeaving");
			completeTimer = car.animation.clip.length;
			completeCounter = 0f;
			lvlComplete = true;

			audio.Stop();
		}
	}

	void SetCountText()
	{
		countText.text = "Objects found : " + count.ToString() + " / " + targetObjects.ToString(); 

		/* Player found the missing parts, show waypoint to the car */
		if(count >= targetObjects)
		{
			// Empty pilot text means the helicopter pilot was never met, so the car message is
			// shown; once spoken to, the chopper message is used instead.
			if(pilotSpeech.text == string.Empty) {
				winText.text = "I've found everything. I must reach my car now.";
			} else {
				winText.text = "I've found everything. I should reach the chopper ASAP.";
			}

		}
	}
}
