/*
 * Sends mouse clicks to listeners. One persistent InputManager keeps a list of subscribers. Each
 * frame it calls OnClick on each of them for every mouse button pressed down that frame, passing
 * the cursor position and the button. Subscribe and Unsubscribe go through the static instance, so
 * this object's Start must run first.
 */
using System.Collections.Generic;
using UnityEngine;

//Interface for extending functions
public interface MouseSubscriber
{
    void OnClick(Vector2 mousePosition, EMouseButton buttonType);
}

public enum EMouseButton
{
    LEFT,
    RIGHT,
    MIDDLE
}

public class InputManager : MonoBehaviour
{
    private static InputManager _instance = null;

    /// <summary>
    /// Subscribers are called in the order they subscribed.
    /// </summary>
    private List<MouseSubscriber> mouseSubscribers = new List<MouseSubscriber>();

    private void Start()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Update()
    {
        MouseUpdate();
    }

    public static void Subscribe(MouseSubscriber subscriber)
    {
        _instance.mouseSubscribers.Add(subscriber);
    }

    public static void Unsubscribe(MouseSubscriber subscriber)
    {
        _instance.mouseSubscribers.Remove(subscriber);
    }

    private void MouseUpdate()
    {
        if (mouseSubscribers.Count != 0)
        {
            // Each button is checked on its own, so pressing two buttons in one frame calls every
            // subscriber once per button, left first.
            if (Input.GetMouseButtonDown(0))
            {
                foreach (MouseSubscriber subscriber in mouseSubscribers)
                {
                    subscriber.OnClick(Input.mousePosition, EMouseButton.LEFT);
                }
            }
            if (Input.GetMouseButtonDown(1))
            {
                foreach (MouseSubscriber subscriber in mouseSubscribers)
                {
                    subscriber.OnClick(Input.mousePosition, EMouseButton.RIGHT);
                }
            }
            if (Input.GetMouseButtonDown(2))
            {
                foreach (MouseSubscriber subscriber in mouseSubscribers)
                {
                    subscriber.OnClick(Input.mousePosition, EMouseButton.MIDDLE);
                }
            }
        }

    }
}
