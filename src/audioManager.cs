using UnityEngine;

/// <summary>
/// Plays sound effects from Resources through one AudioSource on its own GameObject.
/// </summary>
public class audioManager : MonoBehaviour {
    private static audioManager instance;
    private AudioSource source;

    public static audioManager GetInstance() {
        if (instance == null) {
            GameObject go = new GameObject("audioManager");
            instance = go.AddComponent<audioManager>();
            instance.source = go.AddComponent<AudioSource>();
        }
        return instance;
    }
    public void PlaySoundEffect(string path) {
        source.PlayOneShot(Resources.Load<AudioClip>(path));
    }
}
