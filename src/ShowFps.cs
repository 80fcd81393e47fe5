using UnityEngine;
using UnityEngine.UI;


public class ShowFps : MonoBehaviour
{
    float accum = 0; // FPS accumulated over the interval
    int frames = 0; // Frames drawn over the interval
    float timeleft; // Left time for current interval
    public Text fpsText;
    public string fpsStr;
    public float updateInterval = 0.5f;
    // Use this for initialization
    void Start()
    {
        fpsText.text = string.Empty;
        timeleft = updateInterval;
    }

    // Update is called once per frame
    void Update()
    {
        timeleft -= Time.deltaTime;
        // Adds the frame's rate scaled by TimeManager.scale, so the reading follows that scale
        // rather than raw frames per second.
        accum += TimeManager.scale / Time.deltaTime;
        ++frames;


        // With the default 0.5 s interval at a steady 60 frames per second, about 30 samples
        // averaging 60 are shown as "FPS60.00".
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            fpsStr = "FPS" + (accum / frames).ToString("f2");
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;

        }
        // Written every frame, so the text stays empty until the first interval ends.
        fpsText.text = fpsStr;

    }
}
