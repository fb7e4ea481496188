/*
 * Goal-post trigger: the first ball to enter plays the goal sound, counts and shows an
 * interstitial ad, credits the opposite team, and sets the shared gameOver flag that
 * GameController.Update turns into slow motion and a reload.
 */
using UnityEngine;

public class GoalDetection : GameController
{
    ScoreManager sManager;
	AudioManager am;

    /// <summary>
    /// Cleared after the first goal so repeated contacts before the reload score nothing.
    /// </summary>
    bool goalTrigger = true;

    public enum GoalPost
    {
        left,
        right
    };

    public GoalPost goalPost;

    void Start ()
    {
        sManager = FindObjectOfType (typeof(ScoreManager)) as ScoreManager;
		am = GameObject.Find ("AudioManager").GetComponent<AudioManager>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Ball" && goalTrigger)
        {
			am.PlayGoalSound ();
			ScoreManager.numberOfAdsShown++;
			AdmobAdManager.instance.ShowVideoInterstitial ();
			Debug.Log ("Show Ads");
			switch(goalPost)
			{
			case GoalPost.left:
				sManager.UpdateScore(ScoreManager.Team.right);
				goalTrigger = false;
				gameOver = true;
				break;
			case GoalPost.right:
				sManager.UpdateScore(ScoreManager.Team.left);
				goalTrigger = false;
				gameOver = true;
				break;
			}
        }
    }

}
