/*
 * Turns the sibling EventSystem on or off, gating pointer input.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MouseClickDispatcher : MonoBehaviour
{
    public void SetActive(bool theFlag)
    {
        GetComponent<EventSystem>().enabled = theFlag;
    }
}
