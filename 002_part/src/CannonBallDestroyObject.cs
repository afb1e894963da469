/*
 * When this object hits a collider tagged TNTDestroy, the other object is moved 50 units back
 * along z, its particle system is deactivated if present, and it is destroyed 0.1 seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CannonBallDestroyObject : MonoBehaviour{

    public virtual void Start (){
    }

    public virtual IEnumerator OnCollisionEnter ( Collision hit  ){
        if(hit.collider.tag == "TNTDestroy"){
            hit.transform.position = new Vector3(hit.transform.position.x, hit.transform.position.y, hit.transform.position.z - 50);

            if(hit.transform.particleSystem){
                hit.transform.particleSystem.active = false;
            }
            yield return new WaitForSeconds(0.1f);
            Destroy(hit.gameObject);
        }
    }
    
    public virtual void Main (){}
}
