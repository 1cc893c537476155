/*
 * Swings the object's yaw between 120 and 230 degrees: Start turns on the rightward sweep, and
 * Update turns right degrees per second up to 230, then flips both flags to sweep back at left
 * degrees per second down to 120.
 */
using UnityEngine;

	[System.Serializable]
	public class CamMovement : MonoBehaviour {
		
		public bool en_left ;
		public bool en_right ;

		public float  left ;
		public float  right ;

		// Use this for initialization
		public virtual void  Start (){
		
			en_right = true ;
		}
		
		// Update is called once per frame
		public virtual void  Update (){
	
			if( en_right == true) {
				if (this.transform.eulerAngles.y <= 230) {
					Vector3 angles = transform.eulerAngles;
					angles.y += Time.deltaTime*right;
					transform.eulerAngles = angles;
				
					// The limit is checked after moving, so the last step can pass 230 by up to
					// one frame's turn before the direction flips.
					if (this.transform.eulerAngles.y >= 230) {
						en_left = true ;
						en_right = false ;
					}
				}
			}

			
			if( en_left == true) {
				if (this.transform.eulerAngles.y >= 120) {
					Vector3 angles = transform.eulerAngles;
					angles.y -= Time.deltaTime*left;
					transform.eulerAngles = angles;

					if (this.transform.eulerAngles.y <= 120) {
						en_right = true ;
						en_left = false ;
					}
				}
			}
		}
		
		public virtual void  Main (){
		}
	}
