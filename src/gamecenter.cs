/*
 * Signs the local user in to Unity's Social platform when the scene starts, and opens the
 * leaderboard UI in the callback whatever the outcome. ReportScore sends a score to a leaderboard,
 * and its callback only logs.
 */
using UnityEngine;
using UnityEngine.UI;

public class gamecenter : MonoBehaviour {
	
	void Start () {
		Authenticate();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void Authenticate()
    {
        Social.localUser.Authenticate(ConfirmAuthenticated);
    }
 
    void ConfirmAuthenticated(bool success)
    {
		MonoBehaviour.print("authenticated");
        Social.ShowLeaderboardUI();

	}
 
    void ConfirmFriendsLoaded(bool success)
    {
		MonoBehaviour.print("friendloaded");
    }
 
    public void ReportScore(string leaderboardId, long score)
    {
        Social.ReportScore(score, leaderboardId, ConfirmScoreReported);
    }
 
    void ConfirmScoreReported(bool success)
    {
		MonoBehaviour.print("reported");
    }
	

}
