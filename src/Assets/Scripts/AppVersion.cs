/*
 * Shows Application.version in this object's TextMeshProUGUI on Awake, then destroys this
 * component.
 */
using TMPro;
using UnityEngine;

public class AppVersion : MonoBehaviour
{
    private void Awake()
    {
        transform.GetComponent<TextMeshProUGUI>().text = Application.version;

        Destroy(this);
    }
}
