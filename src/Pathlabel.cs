using System;
using UnityEngine;

public class Pathlabel : MonoBehaviour
{
    private void Start()
	{
		// Set once at start: the Music folder path with "/temp.wav" appended.
		base.GetComponent<UILabel>().text = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic) + "/temp.wav";
	}

    private void Update()
    {
    }
}
