/*
 * While start.pos is 1, any collision sets start.pos and start.npos to 2.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class hit : MonoBehaviour
{

		public virtual void  OnCollisionEnter ( Collision collision  ){

				if ( start.pos == 1 ) {

						start.pos = 2;
						start.npos = 2;

				}
		}
}
