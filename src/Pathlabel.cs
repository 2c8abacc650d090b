using System;
using UnityEngine;

public class Pathlabel : MonoBehaviour
{
    private void Start()
	{
		// Set once at start: where RecordScript writes temp.wav.
		base.GetComponent<UILabel>().text = Application.persistentDataPath + "/temp.wav";
	}

    private void Update()
    {
    }
}
