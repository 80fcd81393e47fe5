/*
 * Holds red and blue lens flare sets and timing settings; Start and Update are empty.
 */
using UnityEngine;

public class EmergencyFlashLen : MonoBehaviour
{
    public LensFlare[] redLensFlare;

    public LensFlare[] blueLensFlare;

    public float fadeSpeed;

    public float darkBrightness;

    public float lightBrightness;

    public float delay;

    public float period = 5f;

    private void Start()
    {
    }

    private void Update()
    {
    }
}
