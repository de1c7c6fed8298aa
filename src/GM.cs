/*
 * Passes the level number from a UI click straight to GameManager's loadLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class GM : MonoBehaviour {
    private void Start() {
    }
   public void OnClick(int level) {
        GameManager.GetInstance().loadLevel(level);
    }
	
}
