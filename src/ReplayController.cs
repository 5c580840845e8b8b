using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The death replay. Objects handed to add are recorded from Init on: every settings.interval
/// seconds of play, while the replay switch is on and the player is alive, each one's position
/// and rotation, keeping the last settings.time seconds. begin plays that stretch back on the
/// same objects (ispause holds it), and at its end hands back through GameController.replayClose.
/// removeOld drops the recording.
/// </summary>
public class ReplayController : MonoBehaviour {
	
	public bool ispause;
	
	private List<GameObject> objects = new List<GameObject>();
	
	private List<Vector3[]> positions = new List<Vector3[]>();
	
	private List<Quaternion[]> rotations = new List<Quaternion[]>();
	
	private Privedex.Replay.Settings settings = Privedex.Replay.Settings.getInstance();
	
	private bool recording;
	
	private bool playing;
	
	private int index;
	
	private float count;
	
	public void add(GameObject g) {
		objects.Add(g);
	}
	
	public void Init() {
		removeOld();
		recording = true;
	}
	
	public void begin() {
		playing = true;
		ispause = false;
		index = 0;
		count = 0;
	}
	
	public void removeOld() {
		positions.Clear();
		rotations.Clear();
		playing = false;
		count = 0;
	}
	
	void LateUpdate() {
		GameController game = GameController.instance;
		if (playing) {
			if (ispause) {
				return;
			}
			// One recorded frame per interval, so the playback runs at the speed it was recorded.
			count += Time.deltaTime;
			while (count >= settings.interval) {
				count -= settings.interval;
				index++;
			}
			if (index >= positions.Count) {
				playing = false;
				game.replayClose();
				return;
			}
			Vector3[] p = positions[index];
			Quaternion[] r = rotations[index];
			// Objects added after a frame was recorded are missing from it, and destroyed ones are
			// left alone.
			for (int i = 0; i < p.Length; i++) {
				if (objects[i]) {
					objects[i].transform.position = p[i];
					objects[i].transform.rotation = r[i];
				}
			}
			return;
		}
		if (!recording || !game.replay_switch || !game.gamestart || game.player_die || game.isReplay) {
			return;
		}
		count += Time.deltaTime;
		if (count < settings.interval) {
			return;
		}
		count -= settings.interval;
		Vector3[] pos = new Vector3[objects.Count];
		Quaternion[] rot = new Quaternion[objects.Count];
		for (int i = 0; i < objects.Count; i++) {
			if (objects[i]) {
				pos[i] = objects[i].transform.position;
				rot[i] = objects[i].transform.rotation;
			}
		}
		positions.Add(pos);
		rotations.Add(rot);
		// Example: 4 s at 0.04 s keeps the last 100 frames.
		if (positions.Count > settings.time / settings.interval) {
			positions.RemoveAt(0);
			rotations.RemoveAt(0);
		}
	}
}
