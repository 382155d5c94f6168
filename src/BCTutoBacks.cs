/*
 * Sends this object's name to home as the pressed back button.
 */
using System;
using UnityEngine;

[Serializable]
public class BCTutoBacks : MonoBehaviour
{

	public Transform home;

	public void TurnHome(){
		home.SendMessage("PressedBack",name);
	}
}
