/*
 * When a ball enters this trigger, sets that ball's static flags in touchFollow (grabbing allowed
 * again) and in basketCount.
 */
using UnityEngine;

public class touchGround : MonoBehaviour {

    void OnTriggerEnter(Collider other) {
        ballTouchAllow(other.gameObject.name);
        ballBasketAllow(other.gameObject.name);
    }

	/// <summary>
	/// Names other than ball_1 to ball_4 match nothing, so other colliders change no flag.
	/// </summary>
	void ballTouchAllow(string _name){
        if (_name.Equals("ball_1")) {
            touchFollow._ball_1 = true;
		}
		else if(_name.Equals("ball_2")){
            touchFollow._ball_2 = true;
		}
		else if(_name.Equals("ball_3")){
            touchFollow._ball_3 = true;
		}
		else if(_name.Equals("ball_4")){
            touchFollow._ball_4 = true;
		}
    }

    void ballBasketAllow(string _name) {
        if (_name.Equals("ball_1")) {
            basketCount._ball_1 = true;
        }
        else if (_name.Equals("ball_2")) {
            basketCount._ball_2 = true;
        }
        else if (_name.Equals("ball_3")) {
            basketCount._ball_3 = true;
        }
        else if (_name.Equals("ball_4")) {
            basketCount._ball_4 = true;
        }
    }
}
