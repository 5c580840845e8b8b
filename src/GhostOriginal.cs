/*
 * Makes this object shadow another character. After each frame's updates it copies the character's
 * rotation and its position plus offset. Synch copies the character's animation states onto this
 * object's Animation and adds any clip it lacks.
 */
using UnityEngine;

public class GhostOriginal : MonoBehaviour {
	
	public GameObject character;
	
	public Vector3 offset;
	
	public void Synch() {
		foreach (AnimationState state in character.animation) {
			AnimationState newstate = animation[state.name];
			if (newstate == null) {
				animation.AddClip(state.clip, state.name);
				newstate = animation[state.name];
			}
			// Wrap mode, enabled flag and speed are copied only when the enabled flags differ.
			// Weight and time are copied on every call.
			if (newstate.enabled != state.enabled) {
				newstate.wrapMode = state.wrapMode;
				newstate.enabled = state.enabled;
				newstate.speed = state.speed;
			}
			newstate.weight = state.weight;
			newstate.time = state.time;
		}
	}
	
	void LateUpdate () {
		transform.position = character.transform.position + offset;
		transform.rotation = character.transform.rotation;
	}
}
