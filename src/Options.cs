/*
 * MonoBehaviour whose Start does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Options : MonoBehaviour
{

    void Start()
    {
    }
}
