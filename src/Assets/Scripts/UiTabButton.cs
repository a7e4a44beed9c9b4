/*
 * Forwards a click on tab button i to the delegate as page i; SetDelegate must run before the
 * first click, because listeners call the delegate directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiTabButton : MonoBehaviour
{
    [SerializeField] private Button[] itsTabButton = new Button[4];

    private System.Action<int> itsDelegate;


    private void Awake()
    {
        for (int i = 0; i < itsTabButton.Length; ++i) {
            var page = i;
            itsTabButton[i].onClick.AddListener(() => { itsDelegate(page); });
        }
    }

    public void SetDelegate(System.Action<int> theDelegate)
    {
        itsDelegate = theDelegate;
    }
}
