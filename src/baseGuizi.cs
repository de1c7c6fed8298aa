using UnityEngine;

/// <summary>
/// Base of the puzzles. onOpen is the solved puzzle opening: it shows openGo, and from then on
/// GetCanOp is false.
/// </summary>
public class baseGuizi : MonoBehaviour {
    [Header("打开后显示的物体")]
    public GameObject openGo;
    private bool isOpen;

    protected void OnEnable() {
    }
    public bool GetCanOp() {
        return !isOpen;
    }
    public void onOpen() {
        isOpen = true;
        openGo.SetActive(true);
    }
}
