/*
 * Shakes the transform's rotation after Shake is called. Shake saves the current pose and sets
 * intensity and decay to 0.06. Update then perturbs the rotation each frame until intensity runs
 * out, and then restores it.
 */
using UnityEngine;

[System.Serializable]
public class CameraShake : MonoBehaviour{
    public Vector3 originPosition;
    public Quaternion originRotation;
    public float shake_decay;
    public float shake_intensity;
    bool shakeDone = true;

    GameObject player;
    Camera MainCamera;

    public virtual void Start (){
        player = GameObject.Find("Player");

        MainCamera = GameObject.FindWithTag("MainCamera").camera;
    }

    public virtual void Update (){
        
        if(shake_intensity > 0){
            shakeDone = false;

            // Each quaternion component of the saved rotation gets a random offset within ±0.2 ×
            // intensity, so first-frame offsets are at most ±0.012.
            transform.rotation = new Quaternion(originRotation.x + Random.Range(-shake_intensity, shake_intensity) * .2f,
                                                        originRotation.y + Random.Range(-shake_intensity, shake_intensity) * .2f,
                                                        originRotation.z + Random.Range(-shake_intensity, shake_intensity) * .2f,
                                                        originRotation.w + Random.Range(-shake_intensity, shake_intensity) * .2f);
            
            // With decay equal to the starting intensity, the shake lasts about one second.
            shake_intensity -= shake_decay * Time.deltaTime;
        } if(shake_intensity <= 0){
            // The shake's end puts the camera back to the origin rotation.
            if(shakeDone == false) transform.rotation = originRotation;
            shakeDone = true;
        }
        
    }

    public virtual void Shake (){
        // Calls during a running shake are ignored, so the origin is never captured mid-shake.
        if(shakeDone == true){
            originPosition = transform.position;
            originRotation = transform.rotation;
            shake_intensity = .06f;
            shake_decay = .06f;
        }
    }
    
    public virtual void Main (){}
}
