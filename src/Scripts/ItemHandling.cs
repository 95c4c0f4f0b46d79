/*
 * Lets a player carry one ritual item and deliver it to a base. While the player's trigger
 * overlaps an object tagged PickUp and the inventory is empty, the object is stored, retagged
 * HeldItem and parented to the player. Overlapping a Base while holding hands the item to
 * RitualBase for scoring, asks SpawnRitualItem to refill its table slot, destroys the held object
 * and makes the base choose a new request.
 */
using UnityEngine;

public class ItemHandling : MonoBehaviour {
    public Inventory playerInventory;
    BoxCollider2D b_collider;
    public KeyCode interact_button;
    /// <summary>
    /// Holds at most one object; the full flag, not whether c_Item is null, decides if the slot is
    /// taken.
    /// </summary>
    public class Inventory
    {
        public GameObject c_Item;
        bool full;
        public Inventory(GameObject _item)
        {
            full = false;
            c_Item = _item;
        }
        public void AddToInventory(GameObject _item)
        {
            c_Item=_item;
            full = true;
        }
        public void RemoveFromInventory()
        {
            c_Item = null;
            full = false;
        }
        public bool get_full()
        {
            return full;
        }
        public void set_full(bool f)
        {
            full = f;
        }
    }
	
	// Use this for initialization
	void Start () 
    {
        playerInventory = new Inventory(null);
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (playerInventory.get_full() == true)
        {
        }
	}
    void OnTriggerStay2D(Collider2D collider)
    {

        if(collider.gameObject.tag == "PickUp")
        {
            if ( playerInventory.get_full() == false)
            {
                playerInventory.AddToInventory(collider.gameObject);
                // Retagging stops this object from matching the PickUp check again, so neither
                // this player nor another can pick it up while it is held.
                collider.gameObject.tag = "HeldItem";
                
                collider.gameObject.transform.SetParent(this.transform);
                // The held item is placed 0.5 units to the side the player is pushing toward and
                // 0.2 units up; with no horizontal input it keeps its current position.
                if (Input.GetAxis(GetComponent<Movement>().Horizontal_Axis) < 0)
                    collider.gameObject.transform.position = (new Vector3(transform.position.x - 0.5f, transform.position.y + .2f, transform.position.z));
                else if (Input.GetAxis(GetComponent<Movement>().Horizontal_Axis) > 0)
                    collider.gameObject.transform.position = (new Vector3(transform.position.x + 0.5f, transform.position.y + .2f, transform.position.z));
            }
            
        }
        if (collider.gameObject.tag == "Base")
        {
            if (playerInventory.get_full() == true)
            {
                collider.gameObject.GetComponent<RitualBase>().AddItemToList(playerInventory.c_Item);
                playerInventory.RemoveFromInventory();
                // The held item is expected to be the player's first child, and its slot index is
                // read here before the object is destroyed on the next line.
                GameObject.Find("GameMaster").gameObject.GetComponent<SpawnRitualItem>().RespawnItem(transform.GetChild(0).gameObject.GetComponent<Item>().index);
                Destroy(transform.GetChild(0).gameObject);
                collider.gameObject.GetComponent<RitualBase>().newRequest();
            }
        }
    }
}
