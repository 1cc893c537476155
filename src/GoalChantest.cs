/*
 * Tracks a round of up to five shots. OnTriggerEnter records a Ball-tagged hit, trueStory records
 * a miss, and Update sends objGame the GreenScoreN or RedScoreN message for the slot given by the
 * shot count. Three hits or three misses end the level: Update hides canVax once, and OnGUI draws
 * the clear or failed panel. Its vertically stacked menu, restart and next-level buttons zero all
 * counters. Each hit clears en_scoring, so scoreEnable must run before another hit counts.
 */
using UnityEngine;

	[System.Serializable]
	public class GoalChantest : MonoBehaviour {
		
		/// <summary>
		/// OnTriggerEnter sets one of these and Update clears it after sending the matching
		/// GreenScore message, so each hit is reported once, a frame later.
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

		/// <summary>
		/// Both rise on every hit and every miss, so each equals the shots taken this round and
		/// selects the 1 to 5 slot of the next message; after five shots no branch matches and
		/// events are dropped.
		/// </summary>
		public int score  ;
		public int notScore  ;
		/// <summary>
		/// Hits and misses counted apart; the level ends when either passes two.
		/// </summary>
		public int totalScored ;
		public int totalNotScored ;

		public float scoring  ;
		
		public float  totalX  ;
		public float  FailedX  ;

		/// <summary>
		/// Seconds since the third hit; the panel and the clear block below compare against it.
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

		public GoalChantest() {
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
						// Example: after two hits notScore is 2, so a miss sends RedScore3 and
						// both shot counters become 3.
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

					
			// Clear handling waits until tameSabar passes 2 seconds. The OnGUI panel, which needs
			// more than 1.5 seconds, therefore shows before this block runs.
			if (totalScored > 2 && en_disable == true && tameSabar > 2) {
				objGame.SendMessage("GreenScore1");
				canVax.SetActive(false);
				en_disable = false;
			}

			// Counts only after the third hit and keeps counting until a panel button zeroes it.
			if (totalScored > 2) {
				tameSabar += Time.deltaTime;
			}
			
			// Runs once per level through en_disable; Start does not set that flag, so this needs
			// a true starting value or an earlier button press.
			if (totalNotScored> 2 && en_disable == true) {
				objGame.SendMessage("MenuFalse");
				pauseObj.SetActive(false);
				canVax.SetActive(false);

				en_disable = false;
				}

		}
		
		public virtual void  OnGUI (){
		
			AutoResize(width ,height);
		
				// Evaluated on every GUI pass, so MenuFalse is re-sent and pauseObj re-hidden
				// while the panel shows; the clear case is checked first and wins if both totals
				// pass two.
				if (totalScored > 2 && tameSabar > 1.5f) {
					objGame.SendMessage("MenuFalse");
					pauseObj.SetActive(false);
					GUI.DrawTexture(new Rect(186,139,952,528),levelClearTexture);
					if (GUI.Button( new Rect(544,381,277,75) , "" , menuButt))
						Application.LoadLevel("Menu");
					// Restart also sends ResetScoreCounter and LevelRestart, while next level
					// sends only LevelUp; both re-arm en_disable and en_scoring and zero the timer
					// and every counter.
					if (GUI.Button( new Rect(544,460,277,75) , "" , restartButt)) {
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
					
					if (GUI.Button( new Rect(544,542,277,75) , "" , nextLevelButt)) {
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
					if (GUI.Button( new Rect(544,381,277,75) , "" , menuButt))
						Application.LoadLevel("Menu");
					if (GUI.Button( new Rect(544,490,277,75) , "" , restartButt)) {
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
		/// Only raises a flag; the miss is counted and reported on the next Update.
		/// </summary>
		public virtual void  trueStory (){
			en_notScoring = true ;
		
		}



		public virtual void  scoreEnable (){
			en_scoring = true ;
		
		}



		/// <summary>
		/// A hit counts only for a Ball-tagged collider while en_scoring is true and score is 0 to
		/// 4; clearing en_scoring stops repeated overlaps from counting twice.
		/// </summary>
		public virtual void  OnTriggerEnter ( Collider other  ){
			
			if (score == 0) {
				if(other.tag == "Ball" && en_scoring == true ) {
					score ++ ;
					notScore ++ ;
					totalScored ++ ;
					en_score1 = true ;
					en_scoring = false ;
				}
			} else if (score == 1) {
				if(other.tag == "Ball" && en_scoring == true ) {
					score ++ ;
					notScore ++ ;
					totalScored ++ ;
					en_score2 = true ;
					en_scoring = false ;

				}
			} else if (score == 2) {
				if(other.tag == "Ball" && en_scoring == true ) {
					score ++ ;
					notScore ++ ;
					totalScored ++ ;
					en_score3 = true ;
					en_scoring = false ;

				}
			} else if(score == 3) {
				if(other.tag == "Ball" && en_scoring == true ) {
					score ++ ;
					notScore ++ ;
					totalScored ++ ;
					en_score4 = true ;
					en_scoring = false ;

				}
			} else if (score == 4) {
				if(other.tag == "Ball" && en_scoring == true ) {
					score ++ ;
					notScore ++ ;
					totalScored ++ ;
					en_score5 = true ;
					en_scoring = false ;
				}
			}
			
		}



		/// <summary>
		/// Scales GUI coordinates from the width by height design size to the real screen, for
		/// example by 1.5 on both axes for 1920 by 1200 against 1280 by 800.
		/// </summary>
		static public  void  AutoResize ( int screenWidth  ,  int screenHeight  ){
		 Vector2 resizeRatio = new Vector2 (Screen.width / System.Convert.ToSingle(screenWidth),
		                                     Screen.height / System.Convert.ToSingle (screenHeight));
		
		 GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (resizeRatio.x, resizeRatio.y, 1));
		}
		
		public virtual void  Main (){
		}
	}
