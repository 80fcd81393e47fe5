/*
 * On Awake, touches the Main and DataConfigure singletons so both exist on the cover screen;
 * PlayGame loads the garage scene through DataConfigure.
 */
using DG.Tweening;
using GameDataEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using milaTor.Widget;
using UnityEngine.UI;
using milaTor.RaceGame;
using ExtensityMethodLibrary;

public class Cover : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
        Main.Sington();
        DataConfigure.Singleton();
    }

    void Start()
    {

    }

    public void PlayGame()
    {
        DataConfigure.Singleton().LoadGarageScene();
    }
}
