/*
 * Fills six table slots, stacked upward from tableSpawnOrigin, with random prefabs from itemList,
 * and refills a slot when its item is delivered. Each spawned item stores its slot index in its
 * Item component, and ItemHandling passes that index back to RespawnItem.
 */
using UnityEngine;

public class SpawnRitualItem : MonoBehaviour {

    /// <summary>
    /// The y positions are kept so that RespawnItem can rebuild a slot's position from its index
    /// alone.
    /// </summary>
    float[] tableSpawn_Y = new float[6];
    public Vector2 tableSpawnOrigin;
    public float tableSeparation;

    private TableSpawn[] tableSpawns = new TableSpawn[6];
    private Item[] tableItems = new Item[6];

    public GameObject[] itemList;

    private class TableSpawn
    {
        public GameObject item;
        public Vector2 position;
        public TableSpawn(Vector2 _position)
        { 
            position = _position; 
        }
    }

	// Use this for initialization
	void Start () {
        for (int i = 0; i < tableSpawns.Length; i++)
        {
            // E.g. with an origin y of 1 and a separation of 2, the slots sit at y 1, 3, 5, 7, 9
            // and 11, all at the origin's x.
            tableSpawns[i] = new TableSpawn(new Vector2(tableSpawnOrigin.x, tableSpawnOrigin.y + (i * tableSeparation)));
            tableSpawn_Y[i] = tableSpawnOrigin.y + (i * tableSeparation);
            GameObject gObject = Instantiate(itemList[Random.Range(0, itemList.Length)], tableSpawns[i].position, new Quaternion(0, 0, 0, 0)) as GameObject;
            gObject.GetComponent<Item>().index = i;
        }



	}

    public void RespawnItem( int y_index)
    {
        // The new item is a fresh random pick, so a refilled slot can hold a different item than
        // before.
        GameObject gObject = Instantiate(itemList[Random.Range(0, itemList.Length)], new Vector2(tableSpawnOrigin.x, tableSpawn_Y[y_index]), new Quaternion(0, 0, 0, 0)) as GameObject;
        gObject.GetComponent<Item>().index = y_index;
    }

}
