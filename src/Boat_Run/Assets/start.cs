/*
 * Runs the game's round cycle through the static pos and npos values, which are shared with the
 * gesture script. pos selects the phase: 0 rebuilds the menu and scene, 1 moves this transform
 * forward while scoring, and 2 shows the result and saves high scores. npos works as a one-shot
 * trigger: each phase's setup block runs only when npos matches, then overwrites it with 100, 99
 * or 98 so the block does not repeat. The tap handlers only switch state when npos holds a
 * particular character code.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class start : MonoBehaviour
{

		[System.NonSerialized]
		static public int pos;
		[System.NonSerialized]
		static public int t;
		[System.NonSerialized]
		static public int npos;
		[System.NonSerialized]
		static public int speed;
		[System.NonSerialized]
		static public int cy;
		public GameObject board ;
		public GameObject scoreb;
		public GameObject share;
		public UnityEngine.UI.Text scorev ;
		public UnityEngine.UI.Text scorem ;
		public UnityEngine.UI.Text highscore1 ;
		public UnityEngine.UI.Text highscore2 ;
		public UnityEngine.UI.Text highscore3 ;
		public GameObject home ;
		public GameObject tap ;
		public GameObject pause ;
		public GameObject play ;
		public GameObject nhs ;
		public GameObject tapper ;
		[System.NonSerialized]
		static public int score;
		public Transform eric;
		public Transform eric1;
		public Transform cam;
		[System.NonSerialized]
		static public int i = 0;
		[System.NonSerialized]
		static public int level;
		public int f;
		public int c ;
		public int n ;

		public virtual void  Start (){
			f = 0;
			 i = 0;
			 npos = 0;
			 pos = 0;
		}

		public virtual void  tapbeginer (){

				// Each difficulty button only starts a run when npos equals the character code of
				// 'd'. It stores the level and sets both pos and npos to 1, so the next Update
				// runs the run-start block.
				if ( npos == (int)'d' ) {

						level = 0;
						npos = 1;
						pos = 1;

				}
		}
		public virtual void  tapexpert (){

				if ( npos == (int)'d' ) {

						level = 1;
						npos = 1;
						pos = 1;

				}
		}
		public virtual void  tapmaster (){

				if ( npos == (int)'d' ) {

						level = 2;
						npos = 1;
						pos = 1;

				}
		}
		public virtual void  homef (){

				if ( npos == (int)'b' ) {

						npos = 0;
						pos = 0;

				}
		}
		public virtual void  rate (){

				Debug.Log( "LL" );

				Application.OpenURL("market://details?id=com.example.runnergame");

				
		}

		public virtual void  pausef (){

				// Pausing shifts pos away from 0, 1 and 2, so a running pos of 1 becomes -99. No
				// Update branch matches it, and the gesture script's start.pos == 1 check fails.
				// playf adds the 100 back.
				pos -= 100;
				pause.gameObject.active = false;
				play.gameObject.active = true;
				Time.timeScale = 0f;

				
		}
		public virtual void  playf (){

				pos += 100;
				pause.gameObject.active = true;
				play.gameObject.active = false;
				Time.timeScale = 1f;

				
		}

		public virtual IEnumerator  hideTapper (){


				// WaitForSeconds counts scaled time, so while pausef holds timeScale at 0 the hint
				// stays visible.
				yield return new WaitForSeconds(3);

				 tapper.gameObject.active =  false ;

		}

		public virtual void  Update (){


				if ( pos == 1 ) {

						if ( npos == 1 ) {

								tapper.gameObject.active =  true ;
								StartCoroutine (hideTapper());
								board.gameObject.active =  false ;
								 share.active =  false ;
								scoreb.gameObject.active = true;
								// npos becomes 99 so this start-of-run setup happens only once per
								// run.
								npos = 99;

						}
						// Each 100 units of z travelled raises speed by one, up to 20. Starting
						// from the reset value of 10, reaching z = 100 gives n = 1 > c = 0 and
						// speed 11. The cap of 20 is reached at z = 1000.
						n= (int)( ( transform.position.z)/100 ) ;
						if ( n > c && speed  < 20  ) {
							 c = n                  ;
							 speed ++               ;
						}
						transform.Translate( Vector3.forward * Time.deltaTime *speed );
						// The score is the whole-unit distance along z.
						score = (int)( transform.position.z ) ;
						scorev.text = "Score : " + score ;


						

				}
				else if ( pos == 0 ) {

						if ( npos == 0 ) {
								f++                               ;
								// For counts 3, 6 and so on up to 27, every third reset puts the
								// static i back to 0.
								if( f%3 == 0 && f < 30  ){
								    i = 0 ;
								}
								  gesturedetection2.lane = 0      ;
								 c =  0                           ;
								 score =  0                       ;
								 npos =  100                       ;
								scorem.gameObject.active = false;
								  // The bodies are made kinematic while their transforms are
								  // rewritten, then physics is handed back.
								  eric.GetComponent<Rigidbody>().isKinematic =  true                ;
								  eric1.GetComponent<Rigidbody>().isKinematic =  true               ;
								 eric.transform.localPosition = new Vector3( -1.2f , 0f , -0.47f ) ;
								 eric.transform.localRotation = Quaternion.Euler( 0f , 0f , 0f )   ;
								 eric.transform.localScale = new Vector3 ( 1f , 1f , 1f ) 		  ;
								 eric1.transform.localScale =  new Vector3 ( 1f , 1f , 1f ) 		  ;
								 eric1.transform.localPosition =  new Vector3( 1.2f , 0f , -0.47f ) ;
								 eric1.transform.localRotation =  Quaternion.Euler( 0f , 0f , 0f )  ;
								 eric.GetComponent<Rigidbody>().isKinematic =  false ;
								 eric1.GetComponent<Rigidbody>().isKinematic = false ;
								transform.position = new Vector3 ( 0f , 0f , 0f )   ;
								highscore1.text = ( ""+PlayerPrefs.GetInt("Ghs1",0) );
								highscore2.text = ( ""+PlayerPrefs.GetInt("Ghs2",0) );
								highscore3.text = ( ""+PlayerPrefs.GetInt("Ghs3",0) );
								 scorev.text = "Score : 0"                          ;
								board.gameObject.active = true;
								pause.gameObject.active =  true;
								play.gameObject.active =  false;
								tap.gameObject.active =  true;
								home.gameObject.active =  false;
								nhs.active = false;
								scoreb.gameObject.active = false;
								tapper.gameObject.active =  false ;
								// Each new run starts at speed 10, which the distance-based
								// increase above builds on.
								speed = 10;



						}

				}
				else if ( pos == 2 ) {


						if ( npos == 2 ) {

								board.gameObject.active =  true                     ;
								 share.active =  true                              ;
								tap.gameObject.active =  false;
								home.gameObject.active =  true;
								scoreb.gameObject.active = false;
								scorem.gameObject.active = true;

								scorem.text = "  Score  : " + score                    ;


								// Only the high-score key for the chosen level is compared, with 0
								// as the default. A save and the new-high-score marker happen only
								// when the score strictly beats the stored value.
								if ( level == 0 && PlayerPrefs.GetInt("Ghs1",0)< score ) {

										nhs.active = true;

										PlayerPrefs.SetInt( "Ghs1" , score );

								}
								else if ( level == 1 && PlayerPrefs.GetInt("Ghs2",0)< score ) {

										nhs.active = true;


										PlayerPrefs.SetInt( "Ghs2" , score );

								}
								else if ( level == 2 && PlayerPrefs.GetInt("Ghs3",0)< score ) {

										nhs.active = true;

										PlayerPrefs.SetInt( "Ghs3" , score );

								}
								// npos becomes 98 so the result screen is filled and high scores
								// are saved only once.
								npos = 98;
						}

				}
				

		}

		public virtual void  Main (){
		}
}
