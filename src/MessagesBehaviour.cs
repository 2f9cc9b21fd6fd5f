/*
 * Shows queued pop-up messages one at a time on this object's Text, Outline, Animator and
 * AudioSource. EnqueueMessage appends to a list, and Update takes the oldest entry only while
 * nothing is displaying. DisplayMessage sets the flag, which stays set until OnAnimationEnds
 * clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MessagesBehaviour : MonoBehaviour {

	private Text txtMessage;
	private Outline otlMessage;

	private Animator anmMessage;
	private AudioSource asMessage;

	private List<Message> lstMessageQueue;

	private bool isMessageDisplaying;
	
	// Use this for initialization
	void Start () {

		lstMessageQueue = new List<Message> ();

		txtMessage = GetComponent<Text> ();
		otlMessage = GetComponent<Outline> ();
		anmMessage = GetComponent<Animator> ();
		asMessage = GetComponent<AudioSource> ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The null check covers Update calls before Start has created the list.
		if (lstMessageQueue != null && lstMessageQueue.Count > 0 && !isMessageDisplaying)
		{
			DisplayMessage(lstMessageQueue[0]);

			lstMessageQueue.RemoveAt(0);
		}

	}

	public void EnqueueMessage(Message message)
	{
		lstMessageQueue.Add (message);
	}

	public void OnAnimationEnds()
	{
		isMessageDisplaying = false;
	}


	private void DisplayMessage(Message message)
	{
		isMessageDisplaying = true;

		txtMessage.text = message.Text;
		txtMessage.color = message.Color;
		otlMessage.effectColor = message.OutlineColor;

		// The enum value's name is used as the Animator trigger, so the controller needs a trigger
		// with each such name.
		TriggerAnimation (message.Animation.ToString());

		PlayMessageSfx (message.SoundEffect);
	}

	private void PlayMessageSfx(AudioClip soundEffect)
	{
		// A new message cuts off the previous message's sound.
		if (asMessage.isPlaying)
		{
			asMessage.Stop ();
		}

		asMessage.clip = soundEffect;
		asMessage.Play ();
	}

	private void TriggerAnimation(string trigger)
	{
		anmMessage.SetTrigger (trigger);
	}



}
