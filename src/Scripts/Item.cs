/*
 * Tags a spawned ritual item with its table slot index for respawning.
 */
using UnityEngine;

public class Item : MonoBehaviour {
    public string name;
    public int index;

}
