using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Click hook: AddOnEvent puts one on a Transform's object, and each click calls every handler
/// with that Transform.
/// </summary>
public class NewEventInterface : MonoBehaviour, IPointerClickHandler {
    private Action<Transform> onEvent;

    public static void AddOnEvent(Transform tr, Action<Transform> action) {
        NewEventInterface e = tr.GetComponent<NewEventInterface>();
        if (e == null) {
            e = tr.gameObject.AddComponent<NewEventInterface>();
        }
        e.onEvent += action;
    }
    public void OnPointerClick(PointerEventData eventData) {
        if (onEvent != null) {
            onEvent(transform);
        }
    }
}
