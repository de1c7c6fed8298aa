using UnityEngine.SceneManagement;

/// <summary>
/// Keeps the current level and loads level scenes by build index.
/// </summary>
public class GameManager {
    public static int cur_level;
    private static GameManager instance;

    public static GameManager GetInstance() {
        if (instance == null) {
            instance = new GameManager();
        }
        return instance;
    }
    public void loadLevel(int level) {
        cur_level = level;
        SceneManager.LoadScene(level);
    }
}
