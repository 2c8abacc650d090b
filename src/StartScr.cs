/*
 * Activates eighteen objects when the scene starts; each G field must be assigned in the
 * inspector.
 */
using UnityEngine;

public class StartScr : MonoBehaviour {
	
	public GameObject G1;
	public GameObject G2;
	public GameObject G3;
	public GameObject G4;
	public GameObject G5;
	public GameObject G6;
	public GameObject G7;
	public GameObject G8;
	public GameObject G9;
	
	public GameObject G10;	
	public GameObject G11;
	public GameObject G12;
	public GameObject G13;
	public GameObject G14;
	public GameObject G15;
	public GameObject G16;
	public GameObject G17;
	public GameObject G18;
	
	// Use this for initialization
	void Start () {
		// Order matters only on failure: an unassigned field throws and skips every later
		// SetActive. G10 is switched on second.
		G1.SetActive(true);
		G10.SetActive(true);
		G2.SetActive(true);
		G3.SetActive(true);
		G4.SetActive(true);
		G5.SetActive(true);
		G6.SetActive(true);
		G7.SetActive(true);
		G8.SetActive(true);
		G9.SetActive(true);
		G11.SetActive(true);
		G12.SetActive(true);
		G13.SetActive(true);
		G14.SetActive(true);
		G15.SetActive(true);
		G16.SetActive(true);
		G17.SetActive(true);
		G18.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
