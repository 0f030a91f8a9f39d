/*
 * Turns single-finger swipes into lane changes, jumps and slides for the runner, and only while
 * start.pos is 1. Update records where and when a touch begins, then checks each Moved event
 * against distance and drift thresholds; moving is cleared only at Began, so each touch fires at
 * most one action. Sideways swipes change the shared static lane and start the jumpObject
 * coroutine, which slides this transform 3.5 units across. Vertical swipes play a sound and
 * cross-fade eric's animation before queuing the run clip again.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class gesturedetection2 : MonoBehaviour
{

		public float startTime;
		public Vector2 startPos;
		public float minSwipeDist;
		public float maxSwipeTime = 20000;
		public float minSwipeTime = 0;
		public float comfortZoneVerticalSwipe;
		public float  comfortZoneHorizontalSwipe;
		public float minSwipeDistance;
		public Transform eric;
		public Transform bigc;
		[System.NonSerialized]
		static public int lane;
		public bool moving;

		public AudioClip j;
		public AudioClip s;




		public virtual void  updateSwipe ( bool right  ){



				if ( right  ) {

						// Right swipes are only accepted when lane is 0 or below, so lane stays
						// between -1 and 1.
						lane++;

						// The target z adds one frame of forward travel at start.speed, and x
						// moves by one lane width of 3.5.
						StartCoroutine( jumpObject(transform,transform.position,new Vector3(transform.position.x+3.5f,transform.position.y,transform.position.z+Time.deltaTime*start.speed),0.1f));

				
				}
				else {

						lane--;

						StartCoroutine( jumpObject(transform,transform.position,new Vector3(transform.position.x-3.5f,transform.position.y,transform.position.z+Time.deltaTime*start.speed),0.1f));

				}
		}


	public virtual IEnumerator  jumpObject ( Transform thisTransform , Vector3 startPos , Vector3 endPos , float time  ) {


		float i = 0;
		// The rate turns the duration into progress per second: a time of 0.1 gives a rate of 10,
		// so about 0.1 seconds of frames are needed to reach 1.
		float rate = 1/time;

		while ( i < 1 ) {

				i += Time.deltaTime* rate;

				// Vector3.Lerp clamps i to 1, so the last frame lands exactly on endPos even when
				// i overshoots.
				thisTransform.position = Vector3.Lerp (startPos, endPos, i);

				yield return null ;

		}
	}

		public virtual void  Start (){

				// A vertical swipe may drift at most 30 pixels sideways, and a horizontal swipe
				// may drift at most 150 pixels vertically.
				comfortZoneVerticalSwipe = 30;
				comfortZoneHorizontalSwipe = 150;
				
		}

		public virtual void  Update (){

				// Whenever start.npos reads 1, the lane is forced back to the centre.
				if ( start.npos == 1)
						lane = 0;
				if( ( Input.touchCount > 0)&&(start.pos == 1) ){

					 Touch touch  = Input.touches[0];

					 switch ( touch.phase ){

							case TouchPhase.Began :

								startTime = Time.time;
								moving = false;
								startPos = touch.position;

								break ;

							case TouchPhase.Moved :


									float swipeDist =(touch.position - startPos).magnitude;


								// An upward swipe needs Sign > 0 on the y delta, sideways drift
								// under the vertical comfort zone, and a distance above
								// minSwipeDistance. It is ignored while the jump clip is already
								// playing.
								if ( Mathf.Abs( touch.position.x - startPos.x) < comfortZoneVerticalSwipe && swipeDist > minSwipeDistance &&( (Mathf.Sign(touch.position.y - startPos.y) > 0) && !moving  &&( start.pos == 1 || start.npos == (int)'a' )&&!eric.GetComponent<Animation>().IsPlaying("Allosaurus_Jump") )){

									moving = true;
									GetComponent<AudioSource>().PlayOneShot(j);
									eric.GetComponent<Animation>().CrossFade("Allosaurus_Jump");
									eric.GetComponent<Animation>().CrossFadeQueued("Allosaurus_Run");
								}
								if ( Mathf.Abs( touch.position.x - startPos.x) < comfortZoneVerticalSwipe && swipeDist > minSwipeDistance &&( (Mathf.Sign(touch.position.y - startPos.y) < 0) && ! moving &&( start.pos == 1 || start.npos == (int)'a' )&&!eric.GetComponent<Animation>().IsPlaying("slide") )){
									moving = true;
									GetComponent<AudioSource>().PlayOneShot(s);
									// Before the slide, bigc's local position is reset to its
									// parent's origin.
									bigc.transform.localPosition = new Vector3 (0f,0f,0f);
									eric.GetComponent<Animation>()[ "Allosaurus_Hit02" ].speed = 2;
									eric.GetComponent<Animation>().CrossFade("Allosaurus_Hit02");
									eric.GetComponent<Animation>().CrossFadeQueued("Allosaurus_Run");
								}
								// Left swipes need lane at 0 or above, so from lane 0 a left swipe
								// gives -1. A second left swipe is then refused until a right
								// swipe returns the lane to 0.
								if ( lane >= 0 && Mathf.Abs( touch.position.y - startPos.y) < comfortZoneHorizontalSwipe && swipeDist > minSwipeDistance && ( (Mathf.Sign(touch.position.x - startPos.x) < 0) && ! moving )){
									moving = true;
									updateSwipe( false );
								}
								if ( lane <= 0 && Mathf.Abs( touch.position.y - startPos.y) < comfortZoneHorizontalSwipe && swipeDist > minSwipeDistance && ( (Mathf.Sign(touch.position.x - startPos.x) > 0) && ! moving)){
									moving = true;
									updateSwipe( true );
								}
								break ;
						 }
					 }
		}

		public virtual void  Main (){
			minSwipeDist =  50 ;
			minSwipeTime =  0 ;
			minSwipeDistance = 50;
		}
}
