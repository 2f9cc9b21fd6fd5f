/*
 * Pulses a CanvasRenderer's alpha: after fadeInOut it rises 0.05 each FixedUpdate until clamped at
 * 1, then falls by the same step to 0, about 20 steps each way; a call mid-fade resumes rising
 * from the current alpha.
 */
using UnityEngine;

public class ScoreAnimation : MonoBehaviour {

	private CanvasRenderer effectRenderer;
	private float effectAlpha;
	private bool isFadingIn;

	// Use this for initialization
	void Start () {

		effectRenderer = GetComponent<CanvasRenderer> ();

	}

	void FixedUpdate()
	{
		if (isFadingIn)
		{
			effectAlpha += 0.05f;

			if (effectAlpha >= 1)
			{
				effectAlpha = 1;
				isFadingIn = false;
			}

			effectRenderer.SetAlpha (effectAlpha);
		}
		else if (effectAlpha > 0)
		{
			effectAlpha -= 0.05f;

			if (effectAlpha < 0)
			{
				effectAlpha = 0;
			}

			effectRenderer.SetAlpha (effectAlpha);
		}
	}

	public void fadeInOut()
	{
		isFadingIn = true;
	}
}
