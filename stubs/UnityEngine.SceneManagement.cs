// Stand-in for Unity's UnityEngine.SceneManagement: no scene is really loaded. A loading's progress rises over
// three frames to 0.9, then it is done and the scene's index is printed as loaded and kept in LastLoaded.
using System;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static int? LastLoaded;

		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex)
		{
			AsyncOperation operation = new AsyncOperation { scene = sceneBuildIndex };
			Engine.loading.Add (operation);
			return operation;
		}

		internal static void Advance (AsyncOperation operation)
		{
			if (operation.progress < 0.9f)
			{
				operation.progress = Math.Min (0.9f, operation.progress + 0.3f);
				return;
			}
			operation.isDone = true;
			Engine.loading.Remove (operation);
			LastLoaded = operation.scene;
			Console.WriteLine ("scene " + operation.scene + " loaded");
		}
	}
}
