using UnityEngine;



[System.Serializable]
public class WallReRotation : MonoBehaviour {

	public Transform ball; 	


	// Use this for initialization
	public virtual void  Start (){
	
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// The wall turns only around Y to face the ball. X and Z are set back to zero so it stays
		// upright.
		transform.LookAt(	ball	);
		
		Vector3 angles = transform.eulerAngles;
		angles.x = 0;
		transform.eulerAngles = angles;

		angles = transform.eulerAngles;
		angles.z = 0;
		transform.eulerAngles = angles;
	}
	
	public virtual void  Main (){
	}
}
