/*
 * Makes a candle that can be lit once. Inside the trigger, the player sees a button hint, and
 * pressing Burn drops the candle under gravity, shakes the camera and plays a sound. It also
 * throws every ObjectPhysics-tagged object within ObjectDistance with a small random velocity and
 * rotation. buttonPressed then turns the trigger handlers and Update off for good.
 */
using UnityEngine; 

[System.Serializable]

public class LightFakeCandle : MonoBehaviour {
	public int ObjectDistance = 10;
	public Texture keyboardButton;
    public Texture xboxButton;
    public Texture PS4Button;
    private bool soundplayed;
    private bool isLit;
    private GameObject player;
    private Player playerScript;
    private Texture button;
    private Transform hint;
    private bool buttonPressed;
    private bool playerInTrigger;
    private Transform miniMapIcon;
    private GameObject[] objectsWithPhysics;
    private float dist;
    private Camera MainCamera;
    private CameraShake shakeScript;
    private CameraAttributes camScript;
	
	// Use this for initialization
	public virtual void Start () {
	
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
	
		MainCamera = GameObject.FindWithTag("MainCamera").camera;
		camScript = (CameraAttributes)MainCamera.GetComponent("CameraAttributes");
        shakeScript = (CameraShake)MainCamera.GetComponent("CameraShake");
		
		objectsWithPhysics = GameObject.FindGameObjectsWithTag("ObjectPhysics");
		
		foreach(var ObjectsPhysics in objectsWithPhysics)
			dist = (transform.position - ObjectsPhysics.transform.position).magnitude;

		soundplayed = false;
		hint = transform.FindChild("Hint 3D");
        // The popup is played backward from its end, so the hint starts hidden; the trigger
        // handlers use the same pattern to show it (forward) and hide it.
        hint.animation["Button Popup Animation"].normalizedTime = 1;
        hint.animation["Button Popup Animation"].speed = -1;
        hint.animation.Play();
        // The icon is reached through the NJGMapItem component on the Map Icon child, and
        // lightCandle hides it.
        miniMapIcon = transform.FindChild("Map Icon").GetComponent("NJGMapItem").transform;
        button = xboxButton;
	}
	
	public virtual void Update () {
		if(playerInTrigger && Input.GetButtonDown("Burn") && !buttonPressed)
			lightCandle();
	}
    
    public virtual void OnTriggerEnter (Collider hit) {
        if (hit.gameObject.name == "Player" && !buttonPressed)
		{
            hint.animation["Button Popup Animation"].normalizedTime = 0;
            hint.animation["Button Popup Animation"].speed = 1;
            hint.animation.Play();
            playerInTrigger = true;
            
            // Keyboard players get keyboardButton; everyone else gets button, which Start sets to
            // xboxButton.
            if(playerScript.keyboardInput)
                hint.renderer.material.mainTexture = keyboardButton;
            
            if(!playerScript.keyboardInput)
                hint.renderer.material.mainTexture = button;
		}
    }
	
	public virtual void OnTriggerExit (Collider hit) {
        if (hit.gameObject.name == "Player" && !buttonPressed){
            playerInTrigger = false;
            hint.animation["Button Popup Animation"].normalizedTime = 1;
            hint.animation["Button Popup Animation"].speed = -1;
            hint.animation.Play();
		}
    }
	
	public virtual void lightCandle() {
        hint.animation["Button Popup Animation"].normalizedTime = 1;
        hint.animation["Button Popup Animation"].speed = -1;
        hint.animation.Play();
		shakeScript.Shake();
		transform.rigidbody.isKinematic = false;
		transform.rigidbody.useGravity = true;
		audio.Play();
		foreach(var ObjectsPhysics in objectsWithPhysics){
		
		dist = (transform.position - ObjectsPhysics.transform.position).magnitude;
		// Only objects closer than ObjectDistance are released; farther ones stay kinematic.
		if(dist >= ObjectDistance) continue;
			ObjectsPhysics.rigidbody.isKinematic = false;
			ObjectsPhysics.rigidbody.useGravity = true;
			// Upward speed is 1 to 1.2. The integer overload of Random.Range excludes its upper
			// bound, so x is -1 or 0. z falls between -0.5 and 0.
			float randomSpeed = Random.Range(1f, 1.2f);
			Vector3 velocity = ObjectsPhysics.rigidbody.velocity;
			velocity.y = randomSpeed;
			ObjectsPhysics.rigidbody.velocity = velocity;
			int randomDirectionX = Random.Range(-1, 1);
			velocity = ObjectsPhysics.rigidbody.velocity;
			velocity.x = randomDirectionX;
			ObjectsPhysics.rigidbody.velocity = velocity;
			float randomDirectionZ = Random.Range(0f, -0.5f);
			velocity = ObjectsPhysics.rigidbody.velocity;
			velocity.z = randomDirectionZ;
			ObjectsPhysics.rigidbody.velocity = velocity;
			ObjectsPhysics.transform.rotation = Quaternion.EulerAngles(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
		}
		buttonPressed = true; 
        miniMapIcon.active = false;
	}
}
