/*
 * Animates a UI slider toward a stat target clamped to 0–100. Each physics step moves the slider
 * one unit closer and recolours its fill between ColorOnLow and ColorOnHigh.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatSliderBehaviour : MonoBehaviour {

	public Slider StatSlider;
	public Color ColorOnLow = Color.red;
	public Color ColorOnHigh = Color.green;
	public Image StatSliderFill;
	private float percentage;
	public float Percentage
	{
		get 
		{
			return percentage;
		}
		// Clamps: -5 becomes 0, 130 becomes 100.
		set 
		{
			if (value < 0)
			{
				percentage = 0;
			}
			else if (value > 100)
			{
				percentage = 100;				
			}
			else
			{
				percentage = value;
			}
		}
	}


	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void FixedUpdate()
	{
		// Example: going from 80 to 25 takes 55 steps; Max and Min keep a fractional target from
		// being overshot.
		if (StatSlider.value != percentage)
		{
			if(StatSlider.value  > percentage)
			{
				StatSlider.value = Mathf.Max(StatSlider.value - 1, percentage);
			}
			else if(StatSlider.value < percentage)
			{
				StatSlider.value = Mathf.Min(StatSlider.value + 1, percentage);
			}

			// value/100 maps the slider to the Lerp factor, so 25 gives a colour a quarter of the
			// way from low to high.
			StatSliderFill.color = Color.Lerp(ColorOnLow, ColorOnHigh, StatSlider.value/100);
		}
	}
}
