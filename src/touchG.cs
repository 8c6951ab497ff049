/*
 * Plays the bounce clip at this object's position whenever any collider enters its trigger.
 */
using UnityEngine;

public class touchG : MonoBehaviour {

    public AudioClip _bounceSound;
    private bool _ball_1;
    private bool _ball_2;
    private bool _ball_3;
    private bool _ball_4;

    void OnTriggerEnter(Collider other) {
        bounceSound();
    }

    void bounceSound() {
        AudioSource.PlayClipAtPoint(_bounceSound, transform.position);
    }

    /// <summary>
    /// Sets this component's own private flags, not the static ones in touchFollow.
    /// </summary>
    void ballTouchAllow(string _name) {
        if (_name.Equals("ball_1")) {
            _ball_1 = true;
        }
        else if (_name.Equals("ball_2")) {
            _ball_2 = true;
        }
        else if (_name.Equals("ball_3")) {
            _ball_3 = true;
        }
        else if (_name.Equals("ball_4")) {
            _ball_4 = true;
        }
    }
}
