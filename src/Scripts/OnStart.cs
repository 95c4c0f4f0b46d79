using UnityEngine;


public class OnStart : MonoBehaviour {

    public GameObject spawnZones;
    public GameObject ritualBases;
	// Use this for initialization
	void Start () {
        // Spawn zones are hidden once at start; ritualBases is not touched here.
        spawnZones.SetActive(false);
	}
}
