/*
 * Plays a timed intro cutscene from one coroutine and then loads the next level. Start caches the
 * camera scripts and the parts of three smoke monsters and hides them. It then moves the
 * CameraAttributes target through five named scene points, showing captions between the scenes.
 * Each monster appears, strikes a candle and vanishes, ten flames go out, and one last candle is
 * relit. Captions fade in through changeText and out through fadeText, which step the alpha of
 * this object's material colour. When the timeline ends, or when Update sees a skip input, a
 * PlayerPrefs string picks which load coroutine fades the camera and changes the scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IntroStory1 : MonoBehaviour {
	
		
	/// <summary>
	/// Found by name at the top of Start, before its first yield, so it is set before any Update
	/// can start a load coroutine. Its Animation is the shake, and it receives the fadeOut message.
	/// </summary>
	private GameObject MainCamera;
	/// <summary>
	/// Its target is reassigned to move the camera's focus from one scene point to the next.
	/// </summary>
	private CameraAttributes camScript;	
	/// <summary>
	/// Only loadLevelFast uses this, to change fadeSpeed before sending fadeOut.
	/// </summary>
	private FadeInOut fadeScript;
	private CameraShake shakeScript;
	
	/// <summary>
	/// The five points are found by name in Start and become camera targets in this order: begin,
	/// point1, point2, mid, end.
	/// </summary>
	private GameObject beginPoint;
	private GameObject point1;
	private GameObject point2;
	private GameObject midPoint;
	private GameObject endPoint;
	
	private GameObject player;
	/// <summary>
	/// Set once by Update and never cleared, so at most one skip load is started.
	/// </summary>
	private bool skipped;
	
	public float Speed;
	
	/// <summary>
	/// Each candle needs an AudioSource, a ParticleSystem and a child named "Candle Character"
	/// whose Animation holds "Candle Scare R" and "Candle Shake".
	/// </summary>
	public Transform candle1;
	public Transform candle2;
	public Transform candle3;
	
	/// <summary>
	/// When its monster appears, this renderer's material gets scaredFaceTexture as its
	/// mainTexture.
	/// </summary>
	public GameObject candleFace1;
	public GameObject candleFace2;
	public GameObject candleFace3;
	public Texture scaredFaceTexture;
	
	/// <summary>
	/// Each monster root needs an Animation with "Water Boss Death" and "Water Boss Power Down".
	/// Start collects its particle systems, lights and line renderers from its children.
	/// </summary>
	public Transform smokeMonster1;
	public Transform smokeMonster2;
	public Transform smokeMonster3;
	public GameObject smokeMonsterDisappear;
	/// <summary>
	/// Instantiated at a candle's position and rotation at the moment that candle is struck.
	/// </summary>
	public GameObject candleDisappear;
	
	
	/// <summary>
	/// Each flame needs a ParticleSystem and a Light. They go out in numeric order during the
	/// mid-point scene.
	/// </summary>
	public Transform flame1;
	public Transform flame2;
	public Transform flame3;
	public Transform flame4;
	public Transform flame5;
	public Transform flame6;
	public Transform flame7;
	public Transform flame8;
	public Transform flame9;
	public Transform flame10;
	
	/// <summary>
	/// Particle systems played as each monster appears and between flames; birds3 is played twice.
	/// </summary>
	public Transform birds1;
	public Transform birds2;
	public Transform birds3;
	public Transform birds4;
	public Transform birds5;
	public Transform birds6;
	public Transform birds7;

	
	/// <summary>
	/// All of these clips are played through this object's AudioSource with PlayOneShot, so they
	/// can overlap one another.
	/// </summary>
	public AudioClip smokeAppear;
	public AudioClip smokeAttack;
	public AudioClip smokeMove;
	public AudioClip birds;
	public AudioClip candleIgnite;
	
	
	/// <summary>
	/// Public, but Start overwrites all three arrays and both Lightning fields from smokeMonster1's
	/// children and hands. Any values set in the Inspector are replaced.
	/// </summary>
	public Component[] bodyParticles1;
	public Component[] bodyLights1;
	public Component[] bodyLineRender1;
	public Transform rightHand1;
	public Transform leftHand1;
	/// <summary>
	/// Setting a Lightning's targetObject to a candle is how a hand strikes that candle.
	/// </summary>
	public Lightning rightHandLine1;
	public Lightning leftHandLine1;
	public Transform meshRend1;
	
	public Component[] bodyParticles2;
	public Component[] bodyLights2;
	public Component[] bodyLineRender2;
	public Transform rightHand2;
	public Transform leftHand2;
	public Lightning rightHandLine2;
	public Lightning leftHandLine2;
	public Transform meshRend2;
	
	public Component[] bodyParticles3;
	public Component[] bodyLights3;
	public Component[] bodyLineRender3;
	public Transform rightHand3;
	public Transform leftHand3;
	public Lightning rightHandLine3;
	public Lightning leftHandLine3;
	public Transform meshRend3;
	
	/// <summary>
	/// Turned off when the third candle is struck and turned back on two seconds after the third
	/// monster leaves.
	/// </summary>
	public Transform candleFlame;
	public Transform candleLight;
	
	
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so the whole cutscene is this one linear
	/// timeline of waits. It ends by starting a load coroutine.
	/// </summary>
	IEnumerator Start () {
		
		// Needs an object named "Main Camera" with CameraAttributes and FadeInOut. A string
		// GetComponent returns null when the component is missing, and the failure only shows when
		// the field is used.
		MainCamera = GameObject.Find ("Main Camera");
		camScript = (CameraAttributes)MainCamera.GetComponent ("CameraAttributes");
		fadeScript = (FadeInOut)MainCamera.GetComponent ("FadeInOut");
		
		
		// GetComponentsInChildren(Type) includes the root and skips inactive objects. For that
		// reason the monster is hidden by stopping and disabling its components, not by
		// deactivating the object.
		bodyParticles1 = smokeMonster1.GetComponentsInChildren(typeof(ParticleSystem));
		bodyLights1 = smokeMonster1.GetComponentsInChildren(typeof(Light));
		bodyLineRender1 = smokeMonster1.GetComponentsInChildren(typeof(LineRenderer));
		// The Lightning components on the hands are read here and later aimed at the candle.
		rightHandLine1 = (Lightning)rightHand1.gameObject.GetComponent("Lightning");
		leftHandLine1 = (Lightning)leftHand1.gameObject.GetComponent("Lightning");
		// These three loops leave monster 1 invisible until its scene.
		for (int x1 = 0; x1<bodyParticles1.Length; x1++) {
		((ParticleSystem)bodyParticles1[x1]).Stop();
		}
		for (int y1 = 0; y1<bodyLights1.Length; y1++) {
		((Light)bodyLights1[y1]).enabled = false;
		}
		for (int z1 = 0; z1<bodyLineRender1.Length; z1++) {
		((LineRenderer)bodyLineRender1[z1]).enabled = false;
		}
		
		
		// This is the same collection and hiding as for monster 1, applied to monster 2.
		bodyParticles2 = smokeMonster2.GetComponentsInChildren(typeof(ParticleSystem));
		bodyLights2 = smokeMonster2.GetComponentsInChildren(typeof(Light));
		bodyLineRender2 = smokeMonster2.GetComponentsInChildren(typeof(LineRenderer));
		rightHandLine2 = (Lightning)rightHand2.gameObject.GetComponent("Lightning");
		leftHandLine2 = (Lightning)leftHand2.gameObject.GetComponent("Lightning");
		for (int x2 = 0; x2<bodyParticles2.Length; x2++) {
		((ParticleSystem)bodyParticles2[x2]).Stop();
		}
		for (int y2 = 0; y2<bodyLights2.Length; y2++) {
		((Light)bodyLights2[y2]).enabled = false;
		}
		for (int z2 = 0; z2<bodyLineRender2.Length; z2++) {
		((LineRenderer)bodyLineRender2[z2]).enabled = false;
		}
		
		
		// This is the same collection and hiding again, applied to monster 3.
		bodyParticles3 = smokeMonster3.GetComponentsInChildren(typeof(ParticleSystem));
		bodyLights3 = smokeMonster3.GetComponentsInChildren(typeof(Light));
		bodyLineRender3 = smokeMonster3.GetComponentsInChildren(typeof(LineRenderer));
		rightHandLine3 = (Lightning)rightHand3.gameObject.GetComponent("Lightning");
		leftHandLine3 = (Lightning)leftHand3.gameObject.GetComponent("Lightning");
		for (int x3 = 0; x3<bodyParticles3.Length; x3++) {
		((ParticleSystem)bodyParticles3[x3]).Stop();
		}
		for (int y3 = 0; y3<bodyLights3.Length; y3++) {
		((Light)bodyLights3[y3]).enabled = false;
		}
		for (int z3 = 0; z3<bodyLineRender3.Length; z3++) {
		((LineRenderer)bodyLineRender3[z3]).enabled = false;
		}
		
		
		// All five points must exist by these exact names, or the later camScript.target
		// assignments throw.
		beginPoint = GameObject.Find ("Beginning Point");
		point1 = GameObject.Find ("Point 1");
		point2 = GameObject.Find ("Point 2");
		midPoint = GameObject.Find ("Mid Point");
		endPoint = GameObject.Find ("End Point");
		
		
		// After about 0.01 s the camera is aimed at the beginning point.
		yield return new WaitForSeconds(0.01f);
		camScript.target = beginPoint.transform;
		
		
		// Caption rhythm: changeText takes 19 waits of 0.05 s, so about 0.95 s to reach full
		// alpha. The text then holds until the 3.5 s mark, when fadeText spends another 0.95 s
		// fading it out. The 1.5 s wait lets that fade finish before the next changeText, so the
		// two never write alpha at the same time.
		yield return new WaitForSeconds(4);
		StartCoroutine(changeText("In a time not so long ago"));
		yield return new WaitForSeconds(3.5f);
		StartCoroutine(fadeText());
		yield return new WaitForSeconds(1.5f);


		StartCoroutine(changeText("the land basked in the light"));
		yield return new WaitForSeconds(3.5f);
		StartCoroutine(fadeText());
		yield return new WaitForSeconds(1.5f);
		
		
		StartCoroutine(changeText("But all things meet their end"));
		yield return new WaitForSeconds(3.5f);
		// After the third caption there is no 1.5 s gap; a 2 s wait follows before the camera
		// moves.
		StartCoroutine(fadeText());
		
		
		
		yield return new WaitForSeconds(2);
		
		
		// Camera looks at the first smoke spirits.
		camScript.target = point1.transform;
		
		// Wait 5 seconds and then the first smoke monster appears
		yield return new WaitForSeconds(5);
		// Appearance: all lights come on at once, then each particle system and each line renderer
		// is switched on 0.2 s apart. With 4 particle systems and 2 lines, for example, the reveal
		// takes 6 × 0.2 = 1.2 s.
		audio.PlayOneShot(smokeAppear);
		foreach (Light k in bodyLights1) {
		k.enabled = true;
		}
		for (int x1 = 0; x1<bodyParticles1.Length; x1++) {
		((ParticleSystem)bodyParticles1[x1]).Play();
		yield return new WaitForSeconds(0.2f);
		}
		for (int x4 = 0; x4<bodyLineRender1.Length; x4++) {
		((LineRenderer)bodyLineRender1[x4]).enabled = true;
		// Each line renderer's object needs an AudioSource. Random.Range on floats picks a pitch
		// from 0.7 to 1.4 so the line sounds differ.
		bodyLineRender1[x4].audio.pitch = Random.Range(0.7f, 1.4f);
				bodyLineRender1[x4].audio.Play();
		yield return new WaitForSeconds(0.2f);
		}
		// The birds burst and the scared candle start together.
		birds1.particleSystem.Play();
		audio.PlayOneShot(birds, 0.5f);
		
		candle1.audio.Play();
		// PlayQueued starts "Candle Shake" only after "Candle Scare R" finishes.
		candle1.transform.FindChild("Candle Character").animation.Play("Candle Scare R");
		candle1.transform.FindChild("Candle Character").animation.PlayQueued("Candle Shake");
		// Writing renderer.material gives this renderer its own material instance, so only this
		// face changes.
		candleFace1.renderer.material.mainTexture = scaredFaceTexture;
		
		
		// At a speed of 0.2 the death clip runs five times slower than its authored length.
		smokeMonster1.animation["Water Boss Death"].speed = 0.2f;
		smokeMonster1.animation.Play("Water Boss Death");
		
		yield return new WaitForSeconds(1);

		
		
		// Strike: the right hand's line targets the candle first, and the left follows 0.25 s
		// later.
		candle1.particleSystem.Play();
		rightHandLine1.targetObject = candle1.gameObject;
		rightHand1.audio.Play();
		
		yield return new WaitForSeconds(0.25f);
		
		leftHand1.audio.Play();
		leftHandLine1.targetObject = candle1.gameObject;
		
		
		
		// Both lines stay on the candle for one second before it is removed.
		yield return new WaitForSeconds(1);
		

		// The candle is replaced by a spawned candleDisappear copy, and the candle's object is set
		// inactive through the Transform's active flag.
		smokeMonster1.animation.CrossFade("Water Boss Power Down");
		Instantiate(candleDisappear, candle1.transform.position, candle1.transform.rotation);
		candle1.transform.active = false;




		// Play attack sound
		audio.PlayOneShot(smokeAttack);
		
		// camShake plays the camera's default Animation clip.
		camShake();
		MainCamera.transform.animation.Play();
		audio.PlayOneShot(smokeMove);
		
			// Removal runs in reverse order: lines off 0.05 s apart, particle systems stopped 0.2
			// s apart, then all lights at once. Half a second later the monster root is
			// deactivated.
			for (int x5 = 0; x5<bodyLineRender1.Length; x5++) {
		((LineRenderer)bodyLineRender1[x5]).enabled = false;
		yield return new WaitForSeconds(0.05f);
		}
		for (int x6 = 0; x6<bodyParticles1.Length; x6++) {
		((ParticleSystem)bodyParticles1[x6]).Stop();
		yield return new WaitForSeconds(0.2f);
		}
		for (int y6 = 0; y6<bodyLights1.Length; y6++) {
		((Light)bodyLights1[y6]).enabled = false;
		}
		
		
		yield return new WaitForSeconds(0.5f);
		smokeMonster1.transform.active = false;
		
		
		
		
		
		// Camera looks at the second smoke spirit.
		camScript.target = point2.transform;
		
		// Six seconds pass at point 2 before the second monster appears.
		yield return new WaitForSeconds(6);
		
			
		
		
		
		// The second monster repeats the appear, strike and vanish sequence of the first, using
		// its own arrays and candle2.
		audio.PlayOneShot(smokeAppear);
		foreach (Light p in bodyLights2) {
		p.enabled = true;
		}
		for (int a1 = 0; a1<bodyParticles2.Length; a1++) {
		((ParticleSystem)bodyParticles2[a1]).Play();
		yield return new WaitForSeconds(0.2f);
		}
		for (int x7 = 0; x7<bodyLineRender2.Length; x7++) {
		((LineRenderer)bodyLineRender2[x7]).enabled = true;
		bodyLineRender2[x7].audio.pitch = Random.Range(0.7f, 1.4f);
				bodyLineRender2[x7].audio.Play();
		yield return new WaitForSeconds(0.2f);
		}
		birds2.particleSystem.Play();
		audio.PlayOneShot(birds, 0.5f);
		
		candle2.audio.Play();
		candle2.transform.FindChild("Candle Character").animation.Play("Candle Scare R");
		candle2.transform.FindChild("Candle Character").animation.PlayQueued("Candle Shake");
		candleFace2.renderer.material.mainTexture = scaredFaceTexture;
		
		
		// The death clip speed is set to 0.2 again, this time on monster 2's own Animation.
		smokeMonster2.animation["Water Boss Death"].speed = 0.2f;
		smokeMonster2.animation.Play("Water Boss Death");
		
		yield return new WaitForSeconds(1);

		candle2.particleSystem.Play();
		rightHandLine2.targetObject = candle2.gameObject;
		rightHand2.audio.Play();
		
		yield return new WaitForSeconds(0.25f);
		
		leftHand2.audio.Play();
		leftHandLine2.targetObject = candle2.gameObject;
		
		
		
		yield return new WaitForSeconds(1);
		
		
		// As with candle1, candle2 is replaced by a candleDisappear copy and deactivated.
		smokeMonster2.animation.CrossFade("Water Boss Power Down");
		Instantiate(candleDisappear, candle2.transform.position, candle2.transform.rotation);
		candle2.transform.active = false;
	
		// Play attack sound
		audio.PlayOneShot(smokeAttack);
		
		camShake();
		MainCamera.transform.animation.Play();
		audio.PlayOneShot(smokeMove);
		
		
		// Monster 2 is removed in the same reverse order as monster 1.
		for (int x8 = 0; x8<bodyLineRender2.Length; x8++) {
		((LineRenderer)bodyLineRender2[x8]).enabled = false;
		yield return new WaitForSeconds(0.05f);
		}
		for (int x9 = 0; x9<bodyParticles2.Length; x9++) {
		((ParticleSystem)bodyParticles2[x9]).Stop();
		yield return new WaitForSeconds(0.2f);
		}
		foreach (Light p1 in bodyLights2) {
		p1.enabled = false;
		}
		
		
		yield return new WaitForSeconds(0.5f);
		smokeMonster2.transform.active = false;
		
		
		yield return new WaitForSeconds(1);
		// The camera turns to the mid point one second after the second monster is gone.
		camScript.target = midPoint.transform;
		
		yield return new WaitForSeconds(5);
		
		
		
		// Play smoke rise and attack sounds
		flame1.particleSystem.emissionRate = 0;
		// Each flame's emissionRate is set to 0, so no new particles spawn while existing ones
		// live out their lifetime. Its light is switched off 0.1 s later. The waits here add up to
		// about 8.75 s for all ten flames.
		audio.PlayOneShot(smokeMove);
		
		yield return new WaitForSeconds(0.1f);
		audio.PlayOneShot(smokeAttack, 0.4f);
		birds3.particleSystem.Play();
		// Clearing the light's active flag finishes putting out the flame.
		flame1.light.active = false;
		
		yield return new WaitForSeconds(1);
		
		flame2.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);
		
		audio.PlayOneShot(smokeAttack, 0.3f);
		flame2.light.active = false;
		
		yield return new WaitForSeconds(2);
		
		// Flame 3 plays the birds3 burst a second time along with a quieter birds clip.
		flame3.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);
		
		audio.PlayOneShot(smokeAttack, 0.3f);
		birds3.particleSystem.Play();
		audio.PlayOneShot(birds, 0.2f);
		flame3.light.active = false;
		
		yield return new WaitForSeconds(1);
		
		flame4.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);
		
		audio.PlayOneShot(smokeAttack, 0.4f);
		flame4.light.active = false;
		
		yield return new WaitForSeconds(0.5f);
		
		flame5.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);
		
		audio.PlayOneShot(smokeAttack, 0.3f);
		birds4.particleSystem.Play();
		audio.PlayOneShot(birds, 0.2f);
		flame5.light.active = false;
		
		yield return new WaitForSeconds(1);
		
		// Flames 6 and 7 go out with no attack sound.
		flame6.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);
		
		flame6.light.active = false;
		
		yield return new WaitForSeconds(0.4f);
		
		flame7.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);
		
		flame7.light.active = false;
		
		yield return new WaitForSeconds(0.5f);
		
		flame8.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);

		audio.PlayOneShot(smokeAttack, 0.4f);
		birds5.particleSystem.Play();
		audio.PlayOneShot(birds, 0.2f);
		flame8.light.active = false;
		
		yield return new WaitForSeconds(0.35f);
		
		flame9.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);
		
		audio.PlayOneShot(smokeAttack, 0.3f);
		flame9.light.active = false;
		
		yield return new WaitForSeconds(0.5f);
		
		// After flame 10, one last birds clip plays before the camera moves on.
		flame10.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);
		
		audio.PlayOneShot(smokeAttack, 0.2f);
		birds6.particleSystem.Play();
		flame10.light.active = false;
		
		yield return new WaitForSeconds(0.5f);
		
		audio.PlayOneShot(birds, 0.4f);
		
		
		
		
		yield return new WaitForSeconds(1);
		// The camera reaches the end point for the third monster.
		camScript.target = endPoint.transform;
		
		yield return new WaitForSeconds(6);
		


		// The third monster appears and strikes in the same way as the first two.
		audio.PlayOneShot(smokeAppear);
		foreach (Light k1 in bodyLights3) {
		k1.enabled = true;
		}
		for (int b1 = 0; b1<bodyParticles3.Length; b1++) {
		((ParticleSystem)bodyParticles3[b1]).Play();
		yield return new WaitForSeconds(0.2f);
		}
		for (int x10 = 0; x10<bodyLineRender3.Length; x10++) {
		((LineRenderer)bodyLineRender3[x10]).enabled = true;
		bodyLineRender3[x10].audio.pitch = Random.Range(0.7f, 1.4f);
		
				bodyLineRender3[x10].audio.Play();
		yield return new WaitForSeconds(0.2f);
		}
		birds7.particleSystem.Play();
		audio.PlayOneShot(birds, 0.5f);
		
		candle3.audio.Play();
		candle3.transform.FindChild("Candle Character").animation.Play("Candle Scare R");
		candle3.transform.FindChild("Candle Character").animation.PlayQueued("Candle Shake");
		candleFace3.renderer.material.mainTexture = scaredFaceTexture;
		
		
		smokeMonster3.animation["Water Boss Death"].speed = 0.2f;
		smokeMonster3.animation.Play("Water Boss Death");
		
		yield return new WaitForSeconds(1);

		candle3.particleSystem.Play();
		rightHandLine3.targetObject = candle3.gameObject;
		rightHand3.audio.Play();
		
		yield return new WaitForSeconds(0.25f);
		
		leftHand3.audio.Play();
		leftHandLine3.targetObject = candle3.gameObject;
		
		
		
		yield return new WaitForSeconds(1);
		
		
		smokeMonster3.animation.CrossFade("Water Boss Power Down");
		Instantiate(candleDisappear, candle3.transform.position, candle3.transform.rotation);
		// Unlike the other two candles, candle3 is never deactivated. Its flame emission, light
		// and particle system are stopped so that it stays in the scene to be relit.
		candleFlame.transform.particleSystem.enableEmission = false;
	candleLight.transform.light.enabled = false;
		candle3.particleSystem.Stop();
	
		// Play attack sound
		audio.PlayOneShot(smokeAttack);
		
		camShake();
		MainCamera.transform.animation.Play();
		audio.PlayOneShot(smokeMove);
		
		
		// Monster 3 is removed in the same reverse order as the first two monsters.
		for (int x11 = 0; x11<bodyLineRender3.Length; x11++) {
		((LineRenderer)bodyLineRender3[x11]).enabled = false;
		yield return new WaitForSeconds(0.05f);
		}
		for (int x12 = 0; x12<bodyParticles3.Length; x12++) {
		((ParticleSystem)bodyParticles3[x12]).Stop();
		yield return new WaitForSeconds(0.2f);
		}
		foreach (Light k2 in bodyLights3) {
		k2.enabled = false;
		}
		
		
		yield return new WaitForSeconds(0.5f);
		smokeMonster3.transform.active = false;
		
		
		yield return new WaitForSeconds(2);
		
		// The ignite sound leads the relit flame by 0.1 s.
		audio.PlayOneShot(candleIgnite, 0.4f);
		yield return new WaitForSeconds(0.1f);
		
		candleFlame.transform.particleSystem.enableEmission = true;
	candleLight.transform.light.enabled = true;
		
	
		yield return new WaitForSeconds(1);
		// Closing captions use the same 3.5 s and 1.5 s rhythm as the opening ones.
		StartCoroutine(changeText("A lone candle still burns"));
		yield return new WaitForSeconds(3.5f);
		StartCoroutine(fadeText());
		yield return new WaitForSeconds(1.5f);
		
		
		StartCoroutine(changeText("Now our adventure begins"));
		yield return new WaitForSeconds(3.5f);
		StartCoroutine(fadeText());
		yield return new WaitForSeconds(1.5f);
		
		
		StartCoroutine(changeText("Find the lost candles"));
		yield return new WaitForSeconds(3.5f);
		StartCoroutine(fadeText());
		yield return new WaitForSeconds(1.5f);
		
		
		// The last caption is never faded out; loading begins 3.5 s after it starts, and the
		// camera fade covers it.
		StartCoroutine(changeText("Bring light back to the land"));
		yield return new WaitForSeconds(3.5f);
		
		
		// The key string is used as it stands. Unless it holds exactly "True" (the comparison is
		// case-sensitive), loadFirstLevel runs.
		if (PlayerPrefs.GetString("The Lonely Journey" + " - Finshed = ") == "True")
		{
			StartCoroutine(loadLevel());
		}
		else
		{
			StartCoroutine(loadFirstLevel());
		}
		
		
	}
	
	
	void Update () {
		
		// Jump counts only on the frame it goes down, but Back counts on every frame it is held,
		// so skipped lets only the first frame that passes this test start a load coroutine. The
		// Start timeline is not stopped here and keeps running while the camera fades.
		if(!skipped && (Input.GetButtonDown ("Jump") || Input.GetButton ("Back")))
		{
			skipped = true;
			// load level
			if (PlayerPrefs.GetString("The Lonely Journey" + " - Finshed = ") == "True")
			{
				StartCoroutine(loadLevel());
			}
			else
			{
				StartCoroutine(loadFirstLevel());
			}
		}
	
	}
	
	
	// APPLICATION LEVEL FUNCTIONS
	
	public IEnumerator loadLevel(){
		
		// The camera object's fadeOut method runs by message. Five seconds are allowed for the
		// fade, then this object's audio is stopped and build index 2 is loaded.
		MainCamera.SendMessage("fadeOut");
		yield return new WaitForSeconds(5);
		audio.Stop();
		Application.LoadLevel(2);
	}
	public IEnumerator loadLevelFast(){
		// The fadeSpeed change stays on the FadeInOut component after this call. This version
		// waits only one second before loading build index 2.
		fadeScript.fadeSpeed = 0.5f;
				MainCamera.SendMessage("fadeOut");
				yield return new WaitForSeconds(1);
				audio.Stop();
				Application.LoadLevel(2);
	}
	public IEnumerator loadFirstLevel(){
		
		// This matches loadLevel except that the scene is loaded by its name.
		MainCamera.SendMessage("fadeOut");
		yield return new WaitForSeconds(5);
		audio.Stop();
		Application.LoadLevel("The Lonely Journey");
	}
	
	public void playAudio(){
	
		// Plays this object's AudioSource with its assigned clip, unlike the PlayOneShot calls in
		// Start.
		audio.Play();
	
	}
	public void camShake(){
	
		// The camera's default Animation clip is the shake effect.
		MainCamera.animation.Play();
	}
	
	/// <summary>
	/// The text changes at once and starts almost transparent. The alpha then climbs by 0.05 every
	/// 0.05 s, with 20 writes from 0.05 to 1.0. Each step re-reads the current colour, so only
	/// alpha changes and the RGB values stay put. This object needs a TextMesh and a Renderer.
	/// </summary>
	public IEnumerator changeText(string message) {
		((TextMesh)transform.GetComponent(typeof(TextMesh))).text = message;
		float presentColorBlack = 0.05f;
    	Color presentColor = transform.renderer.material.color;
    	presentColor.a = presentColorBlack;
    	transform.renderer.material.color = presentColor;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack1 = 0.1f;
    	Color presentColor1 = transform.renderer.material.color;
    	presentColor1.a = presentColorBlack1;
    	transform.renderer.material.color = presentColor1;
    	yield return new WaitForSeconds (0.05f);
    	
    	
    	float presentColorBlack2 = 0.15f;
    	Color presentColor2 = transform.renderer.material.color;
    	presentColor2.a = presentColorBlack2;
    	transform.renderer.material.color = presentColor2;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack3 = 0.2f;
    	Color presentColor3 = transform.renderer.material.color;
    	presentColor3.a = presentColorBlack3;
    	transform.renderer.material.color = presentColor3;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack4 = 0.25f;
    	Color presentColor4 = transform.renderer.material.color;
    	presentColor4.a = presentColorBlack4;
    	transform.renderer.material.color = presentColor4;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack5 = 0.3f;
    	Color presentColor5 = transform.renderer.material.color;
    	presentColor5.a = presentColorBlack5;
    	transform.renderer.material.color = presentColor5;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack6 = 0.35f;
    	Color presentColor6 = transform.renderer.material.color;
    	presentColor6.a = presentColorBlack6;
    	transform.renderer.material.color = presentColor6;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack7 = 0.4f;
    	Color presentColor7 = transform.renderer.material.color;
    	presentColor7.a = presentColorBlack7;
    	transform.renderer.material.color = presentColor7;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack8 = 0.45f;
    	Color presentColor8 = transform.renderer.material.color;
    	presentColor8.a = presentColorBlack8;
    	transform.renderer.material.color = presentColor8;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack9 = 0.5f;
    	Color presentColor9 = transform.renderer.material.color;
    	presentColor9.a = presentColorBlack9;
    	transform.renderer.material.color = presentColor9;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack10 = 0.55f;
    	Color presentColor10 = transform.renderer.material.color;
    	presentColor10.a = presentColorBlack10;
    	transform.renderer.material.color = presentColor10;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack11 = 0.6f;
    	Color presentColor11 = transform.renderer.material.color;
    	presentColor11.a = presentColorBlack11;
    	transform.renderer.material.color = presentColor11;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack12 = 0.65f;
    	Color presentColor12 = transform.renderer.material.color;
    	presentColor12.a = presentColorBlack12;
    	transform.renderer.material.color = presentColor12;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack13 = 0.7f;
    	Color presentColor13 = transform.renderer.material.color;
    	presentColor13.a = presentColorBlack13;
    	transform.renderer.material.color = presentColor13;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack14 = 0.75f;
    	Color presentColor14 = transform.renderer.material.color;
    	presentColor14.a = presentColorBlack14;
    	transform.renderer.material.color = presentColor14;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack15 = 0.8f;
    	Color presentColor15 = transform.renderer.material.color;
    	presentColor15.a = presentColorBlack15;
    	transform.renderer.material.color = presentColor15;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack16 = 0.85f;
    	Color presentColor16 = transform.renderer.material.color;
    	presentColor16.a = presentColorBlack16;
    	transform.renderer.material.color = presentColor16;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack17 = 0.9f;
    	Color presentColor17 = transform.renderer.material.color;
    	presentColor17.a = presentColorBlack17;
    	transform.renderer.material.color = presentColor17;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack18 = 0.95f;
    	Color presentColor18 = transform.renderer.material.color;
    	presentColor18.a = presentColorBlack18;
    	transform.renderer.material.color = presentColor18;
    	yield return new WaitForSeconds (0.05f);
    	
    	// The last step has no wait, so the coroutine ends as the alpha reaches 1.
    	float presentColorBlack19 = 1.00f;
    	Color presentColor19 = transform.renderer.material.color;
    	presentColor19.a = presentColorBlack19;
    	transform.renderer.material.color = presentColor19;
		
	}
	
	/// <summary>
	/// This mirrors changeText, stepping alpha down from 0.95 to 0 in 20 writes 0.05 s apart. The
	/// text content is left in place, only invisible.
	/// </summary>
	public IEnumerator fadeText() {
		
		float presentColorBlack = 0.95f;
    	Color presentColor = transform.renderer.material.color;
    	presentColor.a = presentColorBlack;
    	transform.renderer.material.color = presentColor;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack1 = 0.9f;
    	Color presentColor1 = transform.renderer.material.color;
    	presentColor1.a = presentColorBlack1;
    	transform.renderer.material.color = presentColor1;
    	yield return new WaitForSeconds (0.05f);	
    	
    	float presentColorBlack2 = 0.85f;
    	Color presentColor2 = transform.renderer.material.color;
    	presentColor2.a = presentColorBlack2;
    	transform.renderer.material.color = presentColor2;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack3 = 0.8f;
    	Color presentColor3 = transform.renderer.material.color;
    	presentColor3.a = presentColorBlack3;
    	transform.renderer.material.color = presentColor3;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack4 = 0.75f;
    	Color presentColor4 = transform.renderer.material.color;
    	presentColor4.a = presentColorBlack4;
    	transform.renderer.material.color = presentColor4;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack5 = 0.7f;
    	Color presentColor5 = transform.renderer.material.color;
    	presentColor5.a = presentColorBlack5;
    	transform.renderer.material.color = presentColor5;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack6 = 0.65f;
    	Color presentColor6 = transform.renderer.material.color;
    	presentColor6.a = presentColorBlack6;
    	transform.renderer.material.color = presentColor6;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack7 = 0.6f;
    	Color presentColor7 = transform.renderer.material.color;
    	presentColor7.a = presentColorBlack7;
    	transform.renderer.material.color = presentColor7;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack8 = 0.55f;
    	Color presentColor8 = transform.renderer.material.color;
    	presentColor8.a = presentColorBlack8;
    	transform.renderer.material.color = presentColor8;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack9 = 0.5f;
    	Color presentColor9 = transform.renderer.material.color;
    	presentColor9.a = presentColorBlack9;
    	transform.renderer.material.color = presentColor9;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack10 = 0.45f;
    	Color presentColor10 = transform.renderer.material.color;
    	presentColor10.a = presentColorBlack10;
    	transform.renderer.material.color = presentColor10;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack11 = 0.4f;
    	Color presentColor11 = transform.renderer.material.color;
    	presentColor11.a = presentColorBlack11;
    	transform.renderer.material.color = presentColor11;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack12 = 0.35f;
    	Color presentColor12 = transform.renderer.material.color;
    	presentColor12.a = presentColorBlack12;
    	transform.renderer.material.color = presentColor12;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack13 = 0.3f;
    	Color presentColor13 = transform.renderer.material.color;
    	presentColor13.a = presentColorBlack13;
    	transform.renderer.material.color = presentColor13;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack14 = 0.25f;
    	Color presentColor14 = transform.renderer.material.color;
    	presentColor14.a = presentColorBlack14;
    	transform.renderer.material.color = presentColor14;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack15 = 0.2f;
    	Color presentColor15 = transform.renderer.material.color;
    	presentColor15.a = presentColorBlack15;
    	transform.renderer.material.color = presentColor15;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack16 = 0.15f;
    	Color presentColor16 = transform.renderer.material.color;
    	presentColor16.a = presentColorBlack16;
    	transform.renderer.material.color = presentColor16;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack17 = 0.1f;
    	Color presentColor17 = transform.renderer.material.color;
    	presentColor17.a = presentColorBlack17;
    	transform.renderer.material.color = presentColor17;
    	yield return new WaitForSeconds (0.05f);
    	
    	float presentColorBlack18 = 0.05f;
    	Color presentColor18 = transform.renderer.material.color;
    	presentColor18.a = presentColorBlack18;
    	transform.renderer.material.color = presentColor18;
    	yield return new WaitForSeconds (0.05f);
    	
    	// The final write sets alpha to 0 with no wait after it, ending the fade.
    	float presentColorBlack19 = 0;
    	Color presentColor19 = transform.renderer.material.color;
    	presentColor19.a = presentColorBlack19;
    	transform.renderer.material.color = presentColor19;
	}
}
