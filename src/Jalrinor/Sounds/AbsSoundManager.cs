using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;

namespace Jalrinor.Sounds
{
	/// <summary>
	/// Plays the sources in audioSources by their object's name: "Music_..." sources are music, the rest effects.
	/// </summary>
	public abstract class AbsSoundManager<T> : SingletonScript<T> where T : AbsSoundManager<T>
	{
		public List<AudioSource> audioSources = new List<AudioSource>();

		/// <summary>
		/// The first manager lives through every scene; the ones later scenes bring remove themselves.
		/// </summary>
		public override void Awake()
		{
			base.Awake();
			if (Instance == this) {
				DontDestroyOnLoad(gameObject);
			}
		}

		AudioSource find(string name)
		{
			foreach (AudioSource source in audioSources) {
				if (source != null && source.gameObject.name == name) {
					return source;
				}
			}
			return null;
		}

		public void PlayMusic(string name)
		{
			PlayEffect(name);
		}

		public void PlayEffect(string name)
		{
			AudioSource source = find(name);
			if (source != null) {
				source.Play();
			}
		}

		public void StopEffect(string name)
		{
			AudioSource source = find(name);
			if (source != null) {
				source.Stop();
			}
		}

		public bool IsPlaying(string name)
		{
			AudioSource source = find(name);
			return source != null && source.isPlaying;
		}

		public void StopAllMusic()
		{
			stopAll(true);
		}

		public void StopAllEffect()
		{
			stopAll(false);
		}

		void stopAll(bool music)
		{
			foreach (AudioSource source in audioSources) {
				if (source != null && source.gameObject.name.StartsWith("Music_") == music) {
					source.Stop();
				}
			}
		}
	}
}
