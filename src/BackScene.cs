using UnityEngine;

[System.Serializable]
public class BackScene : MonoBehaviour {
 
	public string backSceneName;

	// Use this for initialization
	public virtual void  Start (){
	
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// backSceneName must match a scene name in the build settings for the load to succeed.
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel(backSceneName);
	}
	
	public virtual void  Main (){
	}
}
