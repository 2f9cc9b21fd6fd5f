/*
 * Keeps an integer score and shows it in this object's Text. Assigning Score or calling
 * increaseScore updates the text and plays the ScoreUpEffect fade. ResetScore writes the field
 * directly, so a reset shows no animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreCounterBehaviour : MonoBehaviour {

	public Image ScoreUpEffect;
	private ScoreAnimation scoreAnimation;

	private Text txtScore;

	private int score;
	public int Score
	{
		get
		{
			return score;
		}
		// The text and animation references come from Start, so the setter needs Start to have
		// run.
		set
		{
			score = value;
			txtScore.text = score+"";

			playScoreAnimation();
		}
	}

	// Use this for initialization
	void Start () {

		txtScore = GetComponent<Text> ();
		scoreAnimation = ScoreUpEffect.GetComponent<ScoreAnimation> ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void increaseScore(int scoreUp)
	{
		Score += scoreUp;
	}

	public void ResetScore()
	{
		score = 0;
		txtScore.text = score+"";
	}

	public void playScoreAnimation()
	{
		scoreAnimation.fadeInOut ();
	}
}
