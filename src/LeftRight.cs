using UnityEngine;

	[System.Serializable]
	public class LeftRight : MonoBehaviour {

		public GameObject left ;
		public GameObject right ;
		
		// Use this for initialization
		public virtual void  Start (){

		}
		
		// Update is called once per frame
		public virtual void  Update (){

		}
		public virtual void  Main (){
		}
	}
