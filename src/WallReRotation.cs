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
		
								int temp3 = 0;
								Vector3 temp_Vec3 = transform.eulerAngles;
								temp_Vec3.x = temp3;
								transform.eulerAngles = temp_Vec3;
					
								temp3 = 0;
								temp_Vec3 = transform.eulerAngles;
								temp_Vec3.z = temp3;
								transform.eulerAngles = temp_Vec3;
	}
	
	public virtual void  Main (){
	}
}
