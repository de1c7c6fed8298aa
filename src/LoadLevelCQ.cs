/*
 * Loads the level after GameManager.cur_level, either when the child "click" is pressed or, with
 * isAuto set, as soon as the object is enabled.
 */
using UnityEngine;

public class LoadLevelCQ : baseGuizi {
    public int nextLevel;
    public bool isAuto;
    void Start () {
        NewEventInterface.AddOnEvent(transform.Find("click"), Click);
    }
    void OnEnable() {
        if (isAuto) {
            Click(transform);
        }
    }
    void Click(Transform tr) {
        GameManager.GetInstance().loadLevel(GameManager.cur_level + 1);
    }
}
