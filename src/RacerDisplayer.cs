using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using milaTor.Widget;
using ExtensityMethodLibrary;

public class RacerDisplayer : MonoBehaviour {
    public bool inDisplay;
    public List<GameObject> showItems = new List<GameObject>();
    public List<GameObject> hideItems = new List<GameObject>();
    public UnityEvent inDisplayAction = new UnityEvent();
    public UnityEvent notInDisplayAction = new UnityEvent();
    // Use this for initialization
    void Start()
    {
        // The display state is decided once at start from the loaded scene's name: any scene whose
        // name contains "ingame" starts hidden.
        inDisplay = !Application.loadedLevelName.Contains("ingame");
        FreshItem();

    }

    // Update is called once per frame
    void Update() {
    }

    public void FreshItem()
    {
        // Show items are active only while displayed, hide items only while not.
        UnlockTypePanel.ToggleOjectActive(showItems, inDisplay);
        UnlockTypePanel.ToggleOjectActive(hideItems, !inDisplay);
        if (inDisplay)
        {
            inDisplayAction.Invoke();

        }
        else
        {
            notInDisplayAction.Invoke();

        }
    }
}
