using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades child 0's Image to opaque over 2 s, then back to clear over 2 s, then destroys the object.
/// </summary>
public class deadheiping : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // OnKill also fires when the tween is killed early, so the next phase still runs.
        transform.GetChild(0).GetComponent<Image>().DOFade(1, 2).OnKill(() => {
            transform.GetChild(0).GetComponent<Image>().DOFade(0, 2).OnKill(() => {
                Destroy(gameObject);
            });
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
