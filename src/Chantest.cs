/*
 * Runs a round of up to five shots at a trigger. OnTriggerEnter records a hit, trueStory records a
 * miss, and Update turns these into GreenScoreN or RedScoreN messages to objGame. Three hits or
 * three misses end the level: Update hides canVax once, and OnGUI draws the clear or failed panel.
 * The panel's buttons zero every counter and then restart, move up a level or load the Menu scene.
 * Each hit clears en_scoring, so scoreEnable must run before the next hit counts.
 */
using UnityEngine;

	[System.Serializable]
	public class Chantest : MonoBehaviour {
		
		/// <summary>
		/// OnTriggerEnter sets one of these and Update clears it after sending the matching
		/// GreenScore message, so each hit reaches objGame once, a frame later.
		/// </summary>
		public bool en_score1 ;
		public bool en_score2 ;
		public bool en_score3 ;
		public bool en_score4 ;
		public bool en_score5 ;
		public bool en_scoring ;
		public bool en_disable ;

		public bool en_notScore1 ;
		public bool en_notScore2 ;
		public bool en_notScore3 ;
		public bool en_notScore4 ;
		public bool en_notScore5 ;
		public bool en_notScoring ;
		
		public bool en_reset ;

		public GameObject objGame ;
		public GameObject targetBall ;
		public GameObject canVax ;
		public GameObject GkLevelUp ;
		public GameObject pauseObj ;
		public GameObject uad;

		/// <summary>
		/// score and notScore both rise on every hit and every miss, so each holds the shots taken
		/// this round and picks the slot, 1 to 5, of the next Green or Red message; after five
		/// shots no branch matches and nothing is recorded.
		/// </summary>
		public int score  ;
		public int notScore  ;
		/// <summary>
		/// These count hits and misses separately, and the level ends when either passes two.
		/// </summary>
		public int totalScored ;
		public int totalNotScored ;

		public float scoring  ;
		
		public float  totalX  ;
		public float  FailedX  ;

		/// <summary>
		/// Seconds since the third hit, added up in Update; the clear panel waits until this passes
		/// 1.5.
		/// </summary>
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

		public Chantest() {
			width = 1280 ; 
			height = 800 ;
		}
		
		// Use this for initialization
		public virtual void  Start (){
			//Everytime the scene begins, reset the numbers stored.
			score = 0;
			en_scoring = true ;
			notScore = 0 ;
			
		}
		
		// Update is called once per frame
		public virtual void  Update (){
		
			//The ball is scored
				if (en_score1 == true) {
					objGame.SendMessage("GreenScore1");
					en_score1 = false ;
				}
				
				if (en_score2 == true) {
					objGame.SendMessage("GreenScore2");
					en_score2 = false ;
				}
				
				if (en_score3 == true) {
					objGame.SendMessage("GreenScore3");
					en_score3 = false ;
				}
				
				if (en_score4 == true) {
					objGame.SendMessage("GreenScore4");
					en_score4 = false ;
				}
				
				if (en_score5 == true) {
					objGame.SendMessage("GreenScore5");
					en_score5 = false ;
				}
				
				
			
			//The ball is not scored
				
					if (en_notScoring == true) {
						// Example: after one hit notScore is 1, so a miss sends RedScore2 and
						// moves both shot counters to 2.
						if (notScore == 0) {
							objGame.SendMessage("RedScore1");
							score ++ ;
							notScore ++ ;
							totalNotScored ++ ;
						} else if (notScore == 1) {
							objGame.SendMessage("RedScore2");
							score ++ ;
							notScore ++ ;
							totalNotScored ++ ;
						} else if (notScore == 2) {
							objGame.SendMessage("RedScore3");
							score ++ ;
							notScore ++ ;
							totalNotScored ++ ;
						} else if (notScore == 3) {
							objGame.SendMessage("RedScore4");
							score ++ ;
							notScore ++ ;
							totalNotScored ++ ;
						} else if (notScore == 4) {
							objGame.SendMessage("RedScore5");
							score ++ ;
							notScore ++ ;
							totalNotScored ++ ;
						}
						en_notScoring = false ;
					}

					
			// Clearing en_disable makes this run once per level; Start does not set the flag, so
			// it fires only if the field starts true or a panel button has re-armed it.
			if (totalScored > 2 && en_disable == true) {
				objGame.SendMessage("GreenScore1");
				canVax.SetActive(false);
				
				en_disable = false;
			}

			if (totalScored > 2) {
				tameSabar += Time.deltaTime;
			}
			
			// On the third miss this path also sends call_uad to uad and hides pauseObj as well as
			// canVax.
			if (totalNotScored > 2 && en_disable == true) {
				objGame.SendMessage("MenuFalse");
				uad.SendMessage("call_uad");
				pauseObj.SetActive(false);
				canVax.SetActive(false);

				en_disable = false;
				}

		}
		
		public virtual void  OnGUI (){
		
			AutoResize(width ,height);

				// The clear case is checked first, so it wins if both totals pass two; MenuFalse
				// is re-sent on every GUI pass while the panel shows.
				if (totalScored > 2 && tameSabar > 1.5f) {
					objGame.SendMessage("MenuFalse");
					pauseObj.SetActive(false);
					GUI.DrawTexture(new Rect(186,139,952,528),levelClearTexture);
					if (GUI.Button( new Rect(590,430,120,120) , "" , menuButt))
						Application.LoadLevel("Menu");
					// Restart also sends ResetScoreCounter and LevelRestart, while next level
					// sends LevelUp and skips ResetScoreCounter; both re-arm en_disable and
					// en_scoring and zero the timer and counters.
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
						totalNotScored = 0;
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
						totalNotScored = 0;
					}
				} else if (totalNotScored > 2) {
				GUI.DrawTexture(new Rect(186,139,952,528),levelFailedTexture);
					if (GUI.Button( new Rect(520,430,120,120) , "" , menuButt))
						Application.LoadLevel("Menu");
					if (GUI.Button( new Rect(670,430,120,120) , "" , restartButt)) {
						en_disable = true;
						objGame.SendMessage("MenuTrue");
						objGame.SendMessage("ResetScore");
						objGame.SendMessage("ResetScoreCounter");
						pauseObj.SetActive(true);
						canVax.SetActive(true);
						GkLevelUp.SendMessage("LevelRestart");
						en_scoring = true;
						tameSabar = 0;
						score = 0;
						notScore = 0;
						totalNotScored = 0;
						totalScored = 0;
						
					}
					
				}
		}
		


		/// <summary>
		/// Only raises a flag; Update records the miss on its next run.
		/// </summary>
		public virtual void  trueStory (){
			en_notScoring = true ;
		
		}



		public virtual void  scoreEnable (){
			en_scoring = true ;
		
		}



		/// <summary>
		/// A Ball-tagged collider counts only while en_scoring is true and score is 0 to 4, and
		/// each hit clears en_scoring so later overlaps are ignored until scoreEnable runs.
		/// </summary>
		public virtual void  OnTriggerEnter ( Collider other  ){
			
			if (score == 0) {
				if(other.tag == "Ball" && en_scoring == true ) {
					score ++ ;
					notScore ++ ;
					totalScored ++ ;
					en_score1 = true ;
					// objGame and targetBall hear of the hit at once, while the GreenScore slot
					// message waits for Update.
					objGame.SendMessage("ScoreIncrea");
					targetBall.SendMessage("NotScore");
					en_scoring = false ;
				}
			} else if (score == 1) {
				if(other.tag == "Ball" && en_scoring == true ) {
					score ++ ;
					notScore ++ ;
					totalScored ++ ;
					en_score2 = true ;
					objGame.SendMessage("ScoreIncrea");
					targetBall.SendMessage("NotScore");
					en_scoring = false ;

				}
			} else if (score == 2) {
				if(other.tag == "Ball" && en_scoring == true ) {
					score ++ ;
					notScore ++ ;
					totalScored ++ ;
					en_score3 = true ;
					objGame.SendMessage("ScoreIncrea");
					targetBall.SendMessage("NotScore");
					en_scoring = false ;

				}
			} else if(score == 3) {
				if(other.tag == "Ball" && en_scoring == true ) {
					score ++ ;
					notScore ++ ;
					totalScored ++ ;
					en_score4 = true ;
					objGame.SendMessage("ScoreIncrea");
					targetBall.SendMessage("NotScore");
					en_scoring = false ;

				}
			} else if (score == 4) {
				if(other.tag == "Ball" && en_scoring == true ) {
					score ++ ;
					notScore ++ ;
					totalScored ++ ;
					en_score5 = true ;
					objGame.SendMessage("ScoreIncrea");
					targetBall.SendMessage("NotScore");
					en_scoring = false ;
				}
			}
			
		}



		/// <summary>
		/// Example: a 1920 by 1200 screen with the default 1280 by 800 gives a ratio of 1.5 on both
		/// axes, so a rect at x 186 draws at 279.
		/// </summary>
		static public  void  AutoResize ( int screenWidth  ,  int screenHeight  ){
		 Vector2 resizeRatio = new Vector2 (Screen.width / System.Convert.ToSingle(screenWidth),
		                                     Screen.height / System.Convert.ToSingle (screenHeight));
		
		 GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (resizeRatio.x, resizeRatio.y, 1));
		}
		
		public virtual void  Main (){
		}
	}
