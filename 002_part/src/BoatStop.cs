/*
 * Marks a pirate ship as blocked on one side when a side trigger named Boat Stop R or Boat Stop L
 * touches the collider named Sand - Boat Stopper, by setting the matching flag on that ship's
 * BoatController. Leaving the sand clears both of that ship's flags.
 */
using UnityEngine;

[System.Serializable]
public class BoatStop : MonoBehaviour{

    GameObject boat1;
    BoatController boatScript1;

    GameObject boat2;
    BoatController boatScript2;

    public virtual void Start (){
        boat1 = GameObject.Find("Pirate Ship 1");
        if(boat1){
            boatScript1 = (BoatController)boat1.GetComponent("BoatController");
        }
        boat2 = GameObject.Find("Pirate Ship 2");
        if(boat2){
            boatScript2 = (BoatController)boat2.GetComponent("BoatController");
        }
    }
    
    public virtual void OnTriggerEnter ( Collider hit  ){
        if(transform.name == "Boat Stop R" && hit.name == "Sand - Boat Stopper"){
            // The ship is chosen by comparing the parent's name with Pirate Ship 1's name, and any
            // other parent is treated as Pirate Ship 2; boat1 must exist for this comparison to
            // run.
            if(transform.parent.name == boat1.name){
                boatScript1.stopBoatR = true;
            } else{
                boatScript2.stopBoatR = true;
            }
        } else if(transform.name == "Boat Stop L" && hit.name == "Sand - Boat Stopper"){
            if(transform.parent.name == boat1.name){
                boatScript1.stopBoatL = true;
            } else{
                boatScript2.stopBoatL = true;
            }
        }
    }
    
    public virtual void OnTriggerExit ( Collider hit  ){
        // Exit does not check which side trigger left, so either side leaving unblocks both
        // directions.
        if(hit.name == "Sand - Boat Stopper"){
            if(transform.parent.name == boat1.name){
                boatScript1.stopBoatL = false;
                boatScript1.stopBoatR = false;
            } else{
                boatScript2.stopBoatL = false;
                boatScript2.stopBoatR = false;
            }
        }

    }
    
    public virtual void Main (){}

}
