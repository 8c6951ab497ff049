/*
 * Scores a basket when ball_1 to ball_4 enters this trigger while that ball's static flag is true;
 * the flag is then cleared, the count rises by 1, the points by 2, and HomeScoreText shows the
 * points.
 */
using UnityEngine;
using UnityEngine.UI;

public class basketCount : MonoBehaviour {

	public static bool _ball_1;
	public static bool _ball_2;
	public static bool _ball_3;
	public static bool _ball_4;

	public static int _basketPoint;
	public static int _basketCount;

	void OnTriggerEnter(Collider other) {
		if (ballBasketCheckAllow(other.gameObject.name)) {
			_basketCount++;
			_basketPoint += 2;
			GameObject.Find("HomeScoreText").GetComponent<Text>().text = _basketPoint.ToString();
		}
	}

	//once until the ball touches the ground again (touchGround)
	bool ballBasketCheckAllow(string _name) {
		// Other names keep false and never score.
		bool _allow = false;
		if (_name.Equals("ball_1")) {
			_allow = _ball_1;
			_ball_1 = false;
		}
		else if (_name.Equals("ball_2")) {
			_allow = _ball_2;
			_ball_2 = false;
		}
		else if (_name.Equals("ball_3")) {
			_allow = _ball_3;
			_ball_3 = false;
		}
		else if (_name.Equals("ball_4")) {
			_allow = _ball_4;
			_ball_4 = false;
		}
		return _allow;
	}
}
