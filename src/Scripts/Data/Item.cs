/*
 * Describes a pickup by name and sprite, and builds it in the scene as a sprite with a 2D box
 * collider, tagged PickUp so that ItemHandling can pick it up.
 */
using UnityEngine;

namespace Data {
[System.Serializable]
public class Item {

    public string name;
    public Sprite sprite;

    private GameObject spawnedItem;

    public Item(){}

    public void spawnItem(Vector2 position){
        spawnedItem = new GameObject(name);
        spawnedItem.AddComponent<SpriteRenderer>();
        spawnedItem.GetComponent<SpriteRenderer>().sprite = sprite;
        spawnedItem.transform.position = position;
        spawnedItem.AddComponent<BoxCollider2D>();
        spawnedItem.tag = "PickUp";
    }
}
}
