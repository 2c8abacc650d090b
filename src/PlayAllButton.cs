/*
 * Declares a behaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class PlayAllButton : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
