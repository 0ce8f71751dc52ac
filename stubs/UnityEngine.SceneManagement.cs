// Stand-in for Unity's scene manager (UnityEngine.SceneManagement), written for this project: loads
// a scene of the host's list by its index after the current frame.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (int sceneBuildIndex)
		{
			Host.pending = sceneBuildIndex;
		}
	}
}
