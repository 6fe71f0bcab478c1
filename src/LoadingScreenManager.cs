using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a level by its build index: EnemyCheck asks for 9 (failure), ExitPoint for 8 (success).
/// </summary>
public class LoadingScreenManager : MonoBehaviour {

	public static void LoadScene (int levelNum) {
		SceneManager.LoadScene (levelNum);
	}
}
