/*
 * One line of a scripted event. data holds text, sound, speaker and face separated by commas, with
 * options to wait for a click or grant an item.
 */
using UnityEngine;

public class EventData {
	public string data;
	public bool clickWaitFlag;
	public bool itemGet;
	public int getItemNumber;
}
