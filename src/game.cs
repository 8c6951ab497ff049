/*
 * Probes pointer input in world space. While the button is held it draws a yellow marker at the
 * point 100 by 100 pixels from the screen's bottom-left corner on the near clip plane. Its raycast
 * helpers log hits, and hitBall stores any object whose name contains "ball_".
 */
using UnityEngine;

public class game : MonoBehaviour
{

		private GameObject _currentBall;
		private Vector3 _firstPosition;
		private Vector3 _firstMousePosition;

		private GAME_STATUS _gameStatus;
		private BALL_STATUS _ballStatus;

		private enum GAME_STATUS
		{
				START,
				MOVE,
				PLAYING,
				STOP,
		}

		private enum BALL_STATUS
		{
				FREE,
				MOVE,
		}

		// Use this for initialization
		void Start ()
		{
				_currentBall = null;
		}

		// Update is called once per frame
		void Update ()
		{
		
				if (Input.GetMouseButton (0)) {

						OnDrawGizmosSelected ();

				}

		}


		void OnDrawGizmosSelected ()
		{

				Vector3 lockOutBoundPos = Camera.main.ScreenToWorldPoint (new Vector3 (100f, 100f, Camera.main.nearClipPlane));

				Gizmos.color = Color.yellow;
				Gizmos.DrawSphere (lockOutBoundPos, 0.1f);
				
		}


				void hitTest ()
				{
						Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

						RaycastHit hitInfo ;
		
						// Logs only in the frame the button goes down and only when the ray hits a
						// collider.
						if (Physics.Raycast (ray, out hitInfo) && Input.GetMouseButtonDown (0)) { // hit Test

			Debug.Log("HEY HIT => " + hitInfo.collider.name);
						}

				}


				void hitBall ()
				{
						Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
						RaycastHit hitInfo ;

						if (Physics.Raycast (ray, out hitInfo)) {
								
								Debug.Log ("HEY HIT => " + hitInfo.collider.name);


								// Selection is a substring match, so any collider name containing
								// "ball_" qualifies.
								if (hitInfo.collider.name.Contains ("ball_")) {

										_currentBall = hitInfo.collider.gameObject;
								}

				


						}

				}


}
