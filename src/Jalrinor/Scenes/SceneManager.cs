using System.Collections;

namespace Jalrinor.Scenes
{
	/// <summary>
	/// Hands parameters from one scene to the next: a scene reads what was set under its name.
	/// </summary>
	public class SceneManager
	{
		static SceneManager instance;
		Hashtable sceneParams = new Hashtable();

		public static SceneManager GetInstance()
		{
			if (instance == null) {
				instance = new SceneManager();
			}
			return instance;
		}

		public void SetSceneParams(string scene, object param)
		{
			sceneParams[scene] = param;
		}

		public object GetSceneParams(string scene)
		{
			return sceneParams[scene];
		}
	}
}
