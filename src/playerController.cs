using UnityEngine;
using DG.Tweening;
using UnityEngine.Analytics;
using System.Collections.Generic;

/// <summary>
/// Drives the player character. Each accepted tap sets an upward velocity and plays DOTween
/// animations chosen by the GameObject's name. A trigger contact with a bar collider ends the run
/// with an effect that matches the bar type. Start has to run before the first tap, because it
/// fills rb, the limb references and the per-character tuning fields that Update reads.
/// </summary>
public class playerController : MonoBehaviour {

	//PUBLIC
	public GameObject LeftArm;
	public GameObject RightArm;

	public GameObject LeftLeg;
	public GameObject RightLeg;

	public GameObject LeftEye;
	public GameObject RightEye;

	public GameObject Tail;

	public GameObject IceCube;

	public GameObject Body;

	/// <summary>
	/// Cached in Start; Update overwrites its velocity on every accepted tap.
	/// </summary>
	Rigidbody rb;
	/// <summary>
	/// Counts accepted taps (BOUNCY characters return before it increments); it drives the yaw
	/// formula and the Chicken, Cow, Ducky and Pig cycles.
	/// </summary>
	int turn;
	/// <summary>
	/// Degrees of extra yaw added per tap. Start sets 180 for Penguin and Squirrel, 90 for Dog, and
	/// 0 for the characters listed on its body-rotation line.
	/// </summary>
	int angle = 30;

	/// <summary>
	/// Each Pressed/LetGo pair gives the local Z angle a limb swings to on a tap and then returns
	/// to. Start swaps the values for four-legged characters, so their limbs end at 0 after
	/// swinging out to ±90.
	/// </summary>
	float ZLeftArmRotationPressed = 0;
	float ZLeftArmRotationLetGo = -90;
	
	float ZRightArmRotationPressed = 0;
	float ZRightArmRotationLetGo = 90;
	
	float ZLeftLegRotationPressed = 0;
	float ZLeftLegRotationLetGo = -90;
	
	float ZRightLegRotationPressed = 0;
	float ZRightLegRotationLetGo = 90;
	
	/// <summary>
	/// Both eyes use these heights, which Start takes from the left eye.
	/// </summary>
	float targetYEyePosition;
	float originalYEyePosition;
	
	/// <summary>
	/// Pitch held during the first 0.15 s of a tap turn. Start sets it to 0 for the listed
	/// characters, which keeps them out of the generic turn branch in Update.
	/// </summary>
	float bodyRotation = -25;

	/// <summary>
	/// Set only for Bee, so the generic tap-turn branch skips the character that Start spins
	/// forever.
	/// </summary>
	bool AutoRotate;
	
	
	void Awake() {
		// Update returns early while this is false, so taps are ignored until the flag is set true
		// again.
		GameManager.CanStartPlay = false;
	}
	
	// Use this for initialization
	void Start () {
		
		rb = GetComponent<Rigidbody> ();


		// BOUNCY only slides to the play height. Returning here skips the limb lookups, and Update
		// also returns before any tween that would use the limbs.
		if(GameManager.SelectedCharacter==ThemeType.BOUNCY) {
			
			gameObject.transform.DOMoveY(-15.43487f, 0.5f);
			
			return;
		}
		
		// Looks up limbs by scene object name, replacing any inspector assignments.
		LeftArm = GameObject.Find("arm_left");
		RightArm = GameObject.Find("arm_right");
		
		LeftLeg = GameObject.Find("leg_left");
		RightLeg = GameObject.Find("leg_right");

		LeftEye = GameObject.Find("eye_left");
		RightEye = GameObject.Find("eye_right");
		
		Body = GameObject.Find("body");
		
		// Tail is fetched only for Squirrel and Cat, the only branches in Update that animate it.
		if(name=="Squirrel" || name=="Cat")
			Tail = GameObject.Find("Tail");

		// Example: if the eye's local y is 0.4, a tap raises both eyes to 0.55 and then returns
		// them to 0.4.
		targetYEyePosition = LeftEye.transform.localPosition.y + 0.15f;
		originalYEyePosition = LeftEye.transform.localPosition.y;

		if (name == "Penguin" || name == "Squirrel") 
		{
			angle = 180;
		}
		else if (name == "Dog") 
		{
			angle = 90;
		}
		
		// Runs after the Penguin/Squirrel/Dog checks, so it overrides any angle set for a listed
		// name, and it also clears the tap pitch.
		if (name == "Panic Boy" || name == "Santa" || name == "Cat" || name == "Pig" || name == "Koala" || name == "Ducky" || name == "Monkey" || name == "Turtle" || name == "Pink Bird")
		{
			bodyRotation = 0;
			angle = 0;
		}
				
		if(name == "Bee")
		{
			AutoRotate = true;
			// Adds 360° of local yaw every second with Linear easing and infinite loops, so the
			// spin never pauses.
			gameObject.transform.DOLocalRotate(new Vector3(0,360,0), 1, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1);
		}

		// Four-legged characters rest with limbs at 0 and swing them to ±90 on a tap; the others
		// swing to 0 and settle at ±90.
		if (checkIfFourLegs ()) {
			
			ZLeftArmRotationPressed = -90;
			ZLeftArmRotationLetGo = 0;
			
			ZRightArmRotationPressed = 90;
			ZRightArmRotationLetGo = 0;
			
			ZLeftLegRotationPressed = -90;
			ZLeftLegRotationLetGo = 0;
			
			ZRightLegRotationPressed = 90;
			ZRightLegRotationLetGo = 0;
		}

		// Moves to the fixed play height and turns to face yaw 180, both over 0.5 s.
		gameObject.transform.DOMoveY(-15.43487f, 0.5f);
		gameObject.transform.DOLocalRotate(new Vector3(0, 180, 0), 0.5f);

		if(name == "Panic Boy")
		{
			// Panic Boy's arms flap to ±120 and back every 0.1 s, indefinitely; taps never animate
			// these arms because Update returns early for this name.
			LeftArm.transform.DOLocalRotate(new Vector3(0f,0f, -120f), 0.1f).SetLoops(-1, LoopType.Yoyo);
			RightArm.transform.DOLocalRotate(new Vector3(0f,0f, 120f), 0.1f).SetLoops(-1, LoopType.Yoyo);
		}
	}
	
	bool checkIfFourLegs()
	{
		
		if( name == "Frog" || name == "Rabbit"|| name == "Pig"|| name == "Turtle"|| name == "Koala" 
		   || name == "Dog"|| name == "Cow"|| name == "Cat"|| name == "Bear"|| name == "Monkey")
		{
			return true;
		}
		return false;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if (Input.GetKeyDown(KeyCode.Mouse0) && !GameManager.GameStateGameOver && !GameManager.isCharacterPageOn) 
		{
			
			
			
			// Taps over UI elements are ignored, so pressing a button does not make the character
			// jump.
			if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject () || !GameManager.CanStartPlay)
				return;
			// OnTriggerEnter ignores bar contacts until this is set, so nothing can end the run
			// before the first jump.
			GameManager.GameStateStartPlay = true;

			// Replaces the velocity rather than adding to it, so every jump is the same whatever
			// the current fall speed.
			rb.velocity = new Vector3 (0, 44, 0);
			SFXManager.PlayJump();
			
			
			
			if(GameManager.SelectedCharacter==ThemeType.BOUNCY)
				return;
			
			// Incremented before use, so the first tap works with turn 1.
			turn++;
			
			// Example with angle 30: turn 1 gives (180+30)%360 = 210. With angle 180: turn 1 gives
			// 0 and turn 2 gives 180. With angle 90: 270, 0, 90, 180.
			float rotation = (180 + (angle * turn)) % 360;


			if(name=="Red Bird")
			{
				// Red Bird pitches to -45 while facing 180 and holds that pose.
				DOTween.Sequence ()
										.Append (transform.DORotate (new Vector3 (-45, 180, transform.rotation.z), 0.15f))
									;
				
			}
			else if(name=="Squirrel")
			{
				DOTween.Sequence ()
										.Append (Tail.transform.DOLocalRotate (new Vector3 (-90, 0, transform.rotation.z), 0.15f))
										.Append (Tail.transform.DOLocalRotate (new Vector3 (0, 0, transform.rotation.z), 0.5f))
									;
				
				// Tips forward by bodyRotation while turning to the computed yaw, then levels the
				// pitch at that yaw.
				DOTween.Sequence ()
										.Append (transform.DORotate (new Vector3 (bodyRotation, rotation, transform.rotation.z), 0.15f))
										.Append (transform.DORotate (new Vector3 (0, rotation, transform.rotation.z), 0.15f))
									;
			}
			else if(name=="Cat")
			{
				DOTween.Sequence ()
										.Append (Tail.transform.DORotate (new Vector3 (90, 180, transform.rotation.z), 0.15f))
										.Append (Tail.transform.DORotate (new Vector3 (0, 180, transform.rotation.z), 0.75f))
									;
			}
			else if(name=="Panda")
			{
				DOTween.Sequence ()
										.Append (LeftArm.transform.DORotate (new Vector3 (-145, LeftArm.transform.localEulerAngles.y, LeftArm.transform.localEulerAngles.z), 0.5f))
									;

				DOTween.Sequence ()
										.Append (RightArm.transform.DORotate (new Vector3 (-145, RightArm.transform.localEulerAngles.y, RightArm.transform.localEulerAngles.z), 0.5f))
									;
			}
			else if(name=="Bear" || name=="Panic Boy")
			{
				// Leaves Update here, skipping the limb, leg and eye tweens below.
				return;
			}
			else if(name=="Chicken"|| name=="Cow")
			{
				// Cycles three poses: turn 1 faces 90, turn 2 pitches to -90 at yaw 180, turn 3
				// faces 270, then the cycle repeats.
				if(turn % 3 == 0)
					transform.DORotate (new Vector3 (0, 270, transform.rotation.z), 0.15f);
				else if(turn % 3 == 1)
					transform.DORotate (new Vector3 (0, 90, transform.rotation.z), 0.15f);
				else if(turn % 3 == 2)
					transform.DORotate (new Vector3 (-90, 180, transform.rotation.z), 0.15f);
					
			}
			else if(bodyRotation != 0 && !AutoRotate)
			{
				// Generic turn for characters with a nonzero bodyRotation and no auto-spin, using
				// the same two steps as the Squirrel body turn.
				DOTween.Sequence ()
										.Append (transform.DORotate (new Vector3 (bodyRotation, rotation,  transform.rotation.z), 0.15f))
										.Append (transform.DORotate (new Vector3 (0, rotation,  transform.rotation.z), 0.15f))
									;	
				
			}
			else if(name =="Pink Bird")
			{
				DOTween.Sequence ()
										.Append (transform.DORotate (new Vector3 (-25, 180, transform.rotation.z), 0.15f))
										.Append (transform.DORotate (new Vector3 (90, 180, transform.rotation.z), 0.75f))
									;
				
			}
			else if(name =="Koala")
			{
				DOTween.Sequence ()
										.Append (transform.DORotate (new Vector3 (-25, 180, transform.rotation.z), 0.15f))
										.Append (transform.DORotate (new Vector3 (90, 0, transform.rotation.z), 0.75f))
									;
				
			}
			else if(name =="Ducky")
			{
				// Ducky alternates yaw 135 and 225; the two-loop yoyo swings out and back in 0.3 s
				// in total.
				if(turn % 2 == 0){
					transform.DOLocalRotate(new Vector3(0, 135,0), 0.15f).SetLoops(2, LoopType.Yoyo);
				}
				else{
					transform.DOLocalRotate(new Vector3(0, 225,0), 0.15f).SetLoops(2,LoopType.Yoyo);
				}
					
				
			}
				
				

			if(name == "Monkey")
			{
				// DOKill(true) jumps the running tweens on this transform to their end before the
				// additive spin starts.
				transform.DOKill(true);
				transform.DOBlendableLocalRotateBy(new Vector3(360f, 180f, 0f), 0.4f, RotateMode.FastBeyond360);
			
			}
			else if(name == "Turtle"){
				// Adds -180° local Z on every tap, so the Turtle alternates between upright and
				// upside down.
				transform.DOBlendableLocalRotateBy(new Vector3(0f, 0, -180f), 0.4f, RotateMode.LocalAxisAdd);
				
			}
			else if(name == "Pig" && turn == 1)
			{
				// Flips the Pig 180° on local Z on the first tap only.
				transform.DOLocalRotate(new Vector3(0f, 0, 180f), 0.4f, RotateMode.LocalAxisAdd);
			}
			
			
			

			// Panda is excluded so these tweens don't override its -145 arm pose.
			if (name != "Panda") {
				Debug.Log ("got into non panda movement");

				// Each limb tween takes 0.35 s out and 0.35 s back, 0.7 s per tap.
				DOTween.Sequence ()
											.Append (LeftArm.transform.DOLocalRotate (new Vector3 (0,  0, ZLeftArmRotationPressed), 0.35f))
											.Append (LeftArm.transform.DOLocalRotate (new Vector3 (0, 0,  ZLeftArmRotationLetGo), 0.35f))
										;
			

			
				DOTween.Sequence ()
										.Append (RightArm.transform.DOLocalRotate (new Vector3 (0, 0,  ZRightArmRotationPressed), 0.35f))
										.Append (RightArm.transform.DOLocalRotate (new Vector3 (0,0,  ZRightArmRotationLetGo), 0.35f))
									;
			}
			
			if (checkIfFourLegs()) {
				
				DOTween.Sequence ()
										.Append (LeftLeg.transform.DOLocalRotate (new Vector3 (0,  0, ZLeftLegRotationPressed), 0.35f))
										.Append (LeftLeg.transform.DOLocalRotate (new Vector3 (0, 0,  ZLeftLegRotationLetGo), 0.35f))
									;
				DOTween.Sequence ()
										.Append (RightLeg.transform.DOLocalRotate (new Vector3 (0, 0,  ZRightLegRotationPressed), 0.35f))
										.Append (RightLeg.transform.DOLocalRotate (new Vector3 (0,0,  ZRightLegRotationLetGo), 0.35f))
									;
			}
			
			
			// Raise for 0.15 s, wait 0.3 s, lower for 0.15 s: 0.6 s in total.
			DOTween.Sequence ()
									.Append (LeftEye.transform.DOLocalMoveY (targetYEyePosition, 0.15f))
									.Append (LeftEye.transform.DOLocalMoveY (originalYEyePosition, 0.15f).SetDelay (0.3f))
								;
			
			DOTween.Sequence ()
									.Append (RightEye.transform.DOLocalMoveY(targetYEyePosition, 0.15f))
									.Append (RightEye.transform.DOLocalMoveY(originalYEyePosition, 0.15f).SetDelay (0.3f))
								;
			
			
		}

	}
	
	/// <summary>
	/// Sends a Unity Analytics custom event carrying the current score, coin count and best score
	/// under the given event name.
	/// </summary>
	void SendAnalyticsData(string EventName){
		
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("Score", GameManager.score_i);
		dictionary.Add("Coins", GameManager.coin_i);
		dictionary.Add("BestScore", GameManager.BestScore_i);
		
		Analytics.CustomEvent(EventName, dictionary);
	}

	/// <summary>
	/// Only writes log messages; it changes no state.
	/// </summary>
	void OnCollisionEnter(Collision collision) {

		if (GameManager.GameStateGameOver) {
			if(collision.gameObject.name == "Base")
			{
				Debug.Log ("got collission with Base");
			}
			Debug.Log ("Game State Game Over");
		}
	}

	void OnTriggerEnter(Collider other) {

		// Once the run is over, further bar contacts are ignored, so only the first hit applies
		// its effect.
		if (GameManager.GameStateGameOver)
			return;
		if (!GameManager.GameStateStartPlay)
			return;

		//On Hit Electric
		if (other.gameObject.name == "BarLeftElectric" || other.gameObject.name == "BarRightElectric") {


			// Completes every running tween in the scene, jumping each to its end values before
			// the hit effect's tweens are built.
			DOTween.KillAll (true);

			// Each bar type passes its own tint, given as 0–255 values divided by 255.
			Color col = new Color (250f / 255f, 223f / 255f, 20f / 255f);
			GameManager.ShowHitEffectEnhancerWithColor (col, true);
			
			SFXManager.PlayHitElectricBar();
			SendAnalyticsData("HitByElectric");
			GameManager.GameStateGameOver = true;
			GameManager.StopAllBarMovementAndSlideOut ();
			SubmitScoreToGameCenter ();

			GameManager.ShakeCamera ();
			GameManager.ShowElectricParticle (transform);

			// Freezes physics until the flashing sequence finishes.
			TurnOnKinematic();

			// The emission keyword must be enabled for the _EmissionColor tweens below to show on
			// these materials.
			RightArm.GetComponent<Renderer>().material.EnableKeyword ("_EMISSION");
			LeftArm.GetComponent<Renderer>().material.EnableKeyword ("_EMISSION");
			RightLeg.GetComponent<Renderer>().material.EnableKeyword ("_EMISSION");
			LeftLeg.GetComponent<Renderer>().material.EnableKeyword ("_EMISSION");
			RightEye.GetComponent<Renderer>().material.EnableKeyword ("_EMISSION");
			LeftEye.GetComponent<Renderer>().material.EnableKeyword ("_EMISSION");
			 
			// Insert(0) runs all tweens in parallel. The Body tweens its main colour; the limbs
			// and eyes tween their emission colour. 16 yoyo loops of 0.05 s take 0.8 s, and
			// OnComplete runs only after the last loop.
			DOTween.Sequence ()
											.OnComplete(TurnOffKinematicElectricAndFire)
											.Append(LeftArm.GetComponent<Renderer>().material.DOColor(Color.white, "_EmissionColor", 0.05f))
											.Insert (0, RightArm.GetComponent<Renderer>().material.DOColor(Color.white, "_EmissionColor", 0.05f))
											.Insert (0, LeftLeg.GetComponent<Renderer>().material.DOColor(Color.white, "_EmissionColor", 0.05f))
											.Insert (0, RightLeg.GetComponent<Renderer>().material.DOColor(Color.white, "_EmissionColor", 0.05f))
											.Insert (0, Body.GetComponent<Renderer>().material.DOColor(Color.black, 0.05f))
											.Insert (0, LeftEye.GetComponent<Renderer>().material.DOColor(Color.white, "_EmissionColor", 0.05f))
											.Insert (0, RightEye.GetComponent<Renderer>().material.DOColor(Color.white, "_EmissionColor", 0.05f))
											.SetLoops(16, LoopType.Yoyo)
										;

			
			// SubmitScoreToGameCenter has already called CheckIfBest once in this branch.
			GameManager.CheckIfBest ();
		} 
		//On Hit Fire
		else if (other.gameObject.name == "BarLeftFire" || other.gameObject.name == "BarRightFire") {
			
			DOTween.KillAll (true);

			Color col = new Color (1,66f/255f,52f/255f);
			GameManager.ShowHitEffectEnhancerWithColor (col, false);
			GameManager.GameStateGameOver = true;
			SendAnalyticsData("HitByFire");
			SFXManager.PlayHitFireBar();
			GameManager.StopAllBarMovementAndSlideOut ();

			SubmitScoreToGameCenter ();
			GameManager.ShakeCamera ();
			GameManager.ShowFireParticle (transform);

			// OnStart freezes physics when the sequence starts. After 0.25 s of darkening to
			// black, OnComplete tips the character over and restores physics.
			DOTween.Sequence()
											.OnStart(TurnOnKinematic)
											.OnComplete(TurnOffKinematicElectricAndFire)
											.Append(LeftArm.GetComponent<Renderer>().material.DOColor(Color.black, 0.25f))
											.Insert (0, RightArm.GetComponent<Renderer>().material.DOColor(Color.black, 0.25f))
											.Insert (0, LeftLeg.GetComponent<Renderer>().material.DOColor(Color.black, 0.25f))
											.Insert (0, RightLeg.GetComponent<Renderer>().material.DOColor(Color.black, 0.25f))
											.Insert (0, Body.GetComponent<Renderer>().material.DOColor(Color.black, 0.25f))
										;
			
			GameManager.CheckIfBest ();
		}
			//On Hit Ice
			else if(other.gameObject.name == "BarLeftIce" || other.gameObject.name == "BarRightIce" ){
				
				
				DOTween.KillAll (true);

				Color col = new Color (167f/255f,203f/255f,1);
				GameManager.ShowHitEffectEnhancerWithColor (col, false);
				GameManager.GameStateGameOver = true;
				
				SendAnalyticsData("HitByIce");

				// Physics.gravity is global, so this heavier gravity affects every Rigidbody in
				// the scene, and nothing here restores it.
				Physics.gravity = new Vector3 (0, -250f, 0);
			
				SFXManager.PlayHitIceBar();
				GameManager.StopAllBarMovementAndSlideOut ();
				SubmitScoreToGameCenter ();
				GameManager.ShakeCamera ();
				TurnOnKinematic ();
				
				GameManager.ShowIceParticle (transform);
				// The cube is shown fully transparent and flattened to zero height before it
				// grows.
				IceCube.SetActive (true);

				Color toalpha = IceCube.GetComponent<Renderer>().material.color;
				toalpha.a = 0;

				IceCube.GetComponent<Renderer>().material.color = toalpha;
					
				Color toWhite = Color.white;
				toWhite.a = 0.8f;
				
				IceCube.transform.localScale = new Vector3(1f, 0f, 1f);
				
				// Over 0.25 s the cube fades to 80% white and scales to full height. Physics then
				// resumes without the tip-over used for fire and electric hits.
				DOTween.Sequence()
												.OnComplete(TurnOfKinematic)
												.Append(IceCube.GetComponent<Renderer>().material.DOColor(toWhite, 0.25f))
												.Insert (0, IceCube.transform.DOScaleY(1f, 0.25f))
											;
				
					
				gameObject.transform.rotation = new Quaternion(0, -180, 0, gameObject.transform.rotation.w);
				
				
				GameManager.CheckIfBest ();
			} 
			//On Hit Normal Bar
			else if (other.gameObject.name == "BarLeft" || other.gameObject.name == "BarRight") {
				
				// A normal bar hit never makes the body kinematic, so the character drops under
				// the heavier gravity while StartFalling rotates it.
				Physics.gravity = new Vector3 (0, -250f, 0);
				
				Color col = new Color (1,195f/255f,0);
				GameManager.ShowHitEffectEnhancerWithColor (col, false);

				SFXManager.PlayHitNormalBar();
				SendAnalyticsData("HitByNormal");
				StartFalling();
				GameManager.ShowNormalHitParticle (transform);

			} 
			//Don't till date game over if you managed to get inside increase score area
			else if (other.gameObject.name == "IncreaseScore") {
			}
			

	}

	/// <summary>
	/// Ends the run: completes all tweens, marks game over, stops the bars, submits and checks the
	/// score, shakes the camera, then tumbles the character with iTween.
	/// </summary>
	public void StartFalling()
	{
		
		DOTween.KillAll (true);
		
		GameManager.GameStateGameOver = true;
		GameManager.StopAllBarMovementAndSlideOut ();
		SubmitScoreToGameCenter();
		GameManager.CheckIfBest();
		GameManager.ShakeCamera ();

		
		// Pitches to x = 90 in 0.1 s. The z rotation is delayed by 0.1 s so that it starts when
		// the pitch finishes.
		iTween.RotateTo(gameObject, iTween.Hash("x", 90,"easeType", "easeInOutQuad", "time", 0.1f ));
		iTween.RotateBy(gameObject,iTween.Hash("z", 3, "easeType", "easeInOutQuad", "time",0.5f, "delay", 0.1f));
	}
	

	/// <summary>
	/// Sets the rotation from raw quaternion components before freezing the body.
	/// </summary>
	void TurnOnKinematic()
	{
		gameObject.transform.rotation = new Quaternion(0, -180, 0, transform.rotation.w);

		gameObject.GetComponent<Rigidbody>().isKinematic = true;
	}
	
	/// <summary>
	/// Tips the character over during 2 s as physics is re-enabled, so it falls while rotating.
	/// </summary>
	void TurnOffKinematicElectricAndFire()
	{

		gameObject.transform.DORotate (new Vector3 (-90, -180, 0), 2);
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
	}

	/// <summary>
	/// Ice variant: restores physics without changing the rotation.
	/// </summary>
	void TurnOfKinematic()
	{
		
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
	}

	void SubmitScoreToGameCenter(){

		// Submits the stored best score, after CheckIfBest has raised it to this run's score where
		// that is higher, so a new record reaches the leaderboard.
		GameManager.CheckIfBest ();
		// Sends the stored best score through the UM_GameServiceManager singleton under a fixed
		// leaderboard key.
		SA_Singleton<UM_GameServiceManager>.Instance.SubmitScore("LeaderboardID", GameManager.BestScore_i);

	}
}
