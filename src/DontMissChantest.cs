/*
 * Runs a one-shot round in which the first event decides the level. OnTriggerEnter counts a
 * Ball-tagged hit only while score is 0, and trueStory has Update count a miss only while notScore
 * is 0; since either event raises both counters, whichever comes first locks out the other. Update
 * then hides canVax and pauseObj once, sending GreenScore1 after a hit or showing an interstitial
 * ad after a miss. OnGUI draws the clear or failed panel, whose buttons reset the round.
 */
using UnityEngine;

	[System.Serializable]
	public class DontMissChantest : MonoBehaviour {
		
		public bool en_score1 ;
		public bool en_scoring ;

		public bool en_notScore1 ;
		public bool en_notScoring ;
		
		public bool en_reset ;
		public bool en_disable ;

		public GameObject objGame ;
		public GameObject targetBall ;
		public GameObject canVax ;
		public GameObject GkLevelUp ;
		public GameObject pauseObj ;

		public int score  ;
		public int notScore  ;
		public int totalScored ;
		public int totalNotScored ;

		public float scoring  ;
		
		public float  totalX  ;
		public float  FailedX  ;

		public float  tameSabar ;
		
		public float speedTotal  ;
		public float speedFailed  ;
		
		public Texture levelClearTexture;
		public Texture levelFailedTexture;
		
		public GUIStyle  menuButt  ;
		public GUIStyle  restartButt  ;
		public GUIStyle  nextLevelButt  ;
		public int butt_x ;
		public int butt_y ;

		public int width ;
		public int height ;

		public DontMissChantest() {
			width = 1280 ; 
			height = 800 ;
		}
		
		// Use this for initialization
		public virtual void  Start (){
			//Everytime the scene begins, reset the numbers stored.
			score = 0;
			en_scoring = true ;
			notScore = 0 ;
			// Unlike in the score counters, en_disable is armed here, so the end-of-level block
			// can run in the first round.
			en_disable = true;
			
		}
		
		// Update is called once per frame
		public virtual void  Update (){

			//The ball is not scored
				
					if (en_notScoring == true) {
						// Example: after a hit notScore is already 1, so a later miss only clears
						// the flag and totalNotScored stays 0.
						if (notScore == 0) {
							objGame.SendMessage("RedScore1");
							score ++ ;
							notScore ++ ;
							totalNotScored ++ ;
						} 
						en_notScoring = false ;
					}

					
			// Runs once per round because it clears en_disable, and that flag then also blocks the
			// failure block below.
			if (totalScored >= 1 && en_disable == true) {
				objGame.SendMessage("MenuFalse");
				objGame.SendMessage("GreenScore1");
				pauseObj.SetActive(false);
				canVax.SetActive(false);

				en_disable = false;
			}

			// Starts the clock the clear panel waits on; the panel shows once this passes 1.5
			// seconds.
			if (totalScored >= 1) {
				tameSabar += Time.deltaTime;
			}
			
			if (totalNotScored >= 1 && en_disable == true) {
				objGame.SendMessage("MenuFalse");

				// Shown once per failed round, since en_disable is cleared just below.
				AdManager.Instance.ShowInterstitial();

				pauseObj.SetActive(false);
				canVax.SetActive(false);

				en_disable = false;
				}

		}



		public virtual void  OnGUI (){
		
			AutoResize(width ,height);

				// Checked first, so a round with a hit shows the clear panel even if
				// totalNotScored is also above zero.
				if (totalScored >= 1 && tameSabar > 1.5f) {
					GUI.DrawTexture(new Rect(186,139,952,528),levelClearTexture);
					if (GUI.Button( new Rect(590,430,120,120) , "" , menuButt))
						Application.LoadLevel("Menu");
					// Restart also sends ResetScoreCounter and LevelRestart, while the next-level
					// button sends LevelUp instead; both re-arm en_disable and en_scoring and zero
					// the timer.
					if (GUI.Button( new Rect(740,430,120,120) , "" , restartButt)) {
						en_disable = true;
						objGame.SendMessage("MenuTrue");
						objGame.SendMessage("ResetScore");
						objGame.SendMessage("ResetScoreCounter");
						GkLevelUp.SendMessage("LevelRestart");
						pauseObj.SetActive(true);
						canVax.SetActive(true);
						en_scoring = true;
						tameSabar = 0;
						score = 0;
						notScore = 0;
						totalScored = 0;

					}
					
					if (GUI.Button( new Rect(450,430,120,120) , "" , nextLevelButt)) {
						en_disable = true;
						objGame.SendMessage("MenuTrue");
						objGame.SendMessage("ResetScore");
						canVax.SetActive(true);
						pauseObj.SetActive(true);
						en_scoring = true;
						GkLevelUp.SendMessage("LevelUp");
						tameSabar = 0;
						score = 0;
						notScore = 0;
						totalScored = 0;

					}
				} else if (totalNotScored >= 1) {
				GUI.DrawTexture(new Rect(186,139,952,528),levelFailedTexture);
					if (GUI.Button( new Rect(520,430,120,120 ) , "" , menuButt))
						Application.LoadLevel("Menu");
					if (GUI.Button( new Rect(670,430,120,120) , "" , restartButt)) {
						en_disable = true;
						objGame.SendMessage("MenuTrue");
						objGame.SendMessage("ResetScore");
						objGame.SendMessage("ResetScoreCounter");
						GkLevelUp.SendMessage("LevelRestart");
						pauseObj.SetActive(true);
						canVax.SetActive(true);
						en_scoring = true;
						tameSabar = 0;
						score = 0;
						notScore = 0;
						totalNotScored = 0;
						
					}
					
				}
		}
		


		public virtual void  trueStory (){
			en_notScoring = true ;
		
		}



		public virtual void  scoreEnable (){
			en_scoring = true ;
		
		}



		public virtual void  OnTriggerEnter ( Collider other  ){
			
			if (score == 0) {
				if(other.tag == "Ball" && en_scoring == true ) {
					score ++ ;
					notScore ++ ;
					totalScored ++ ;
					en_score1 = true ;
					targetBall.SendMessage("NotScore");
					en_scoring = false ;
				}
			} 

		}



		static public  void  AutoResize ( int screenWidth  ,  int screenHeight  ){
		 Vector2 resizeRatio = new Vector2 (Screen.width / System.Convert.ToSingle(screenWidth),
		                                     Screen.height / System.Convert.ToSingle (screenHeight));
		
		 GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (resizeRatio.x, resizeRatio.y, 1));
		}
		
		public virtual void  Main (){
		}
	}
