/*
 * Runs one team's altar. It shows a randomly chosen requested item at the base, judges each
 * delivered item against it, and keeps a combo multiplier from 1 to 4 that is shown by an
 * indicator sprite. A match adds 100 times the multiplier to the team's score and then raises the
 * multiplier. A mismatch resets it to 1 and takes away 100. ItemHandling calls AddItemToList and
 * then newRequest, which replaces the shown request.
 */
using UnityEngine;
using System.Collections.Generic;

public class RitualBase : MonoBehaviour {

    List<GameObject> itemList;
    public GameObject[] ritual_itemList;
    GameObject desiredItem;
    public int PlayerBase;
    public int multiplier;
    public Animator animator;
    public Sprite[] indSprites;
    SpriteRenderer indRenderer;


	// Use this for initialization
	void Start () 
    {
        desiredItem = Instantiate(ritual_itemList[Random.Range(0, ritual_itemList.Length)],  transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
        desiredItem.tag = "ItemRequest";
        itemList = new List<GameObject>();
        multiplier = 1;

        indRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        // The multiplier stays between 1 and 4, so this reads entries 0 to 3 of indSprites.
        indRenderer.sprite = indSprites[multiplier-1];
	}

    public void AddItemToList(GameObject _item)
    {
        itemList.Add(_item);
        gameObject.GetComponent<AudioSource>().Play();
        // Both objects are clones made by Instantiate, which appends "(Clone)" to the prefab name,
        // so clones of the same prefab have equal names.
        if(_item.name == desiredItem.name)
        {
            animator.SetBool("Smoke", true);
            GameObject.Find("GameMaster").gameObject.GetComponent<GameState>().AlterScore(PlayerBase, 100*multiplier);
            // This caps the multiplier at 4: a match at 4 still scores 400 but leaves the
            // multiplier at 4.
            if (multiplier + 1 < 5)
            {
                multiplier += 1;
            }
        }
        else
        {
            animator.SetBool("BadSmoke", true);
            multiplier = 1;
            GameObject.Find("GameMaster").gameObject.GetComponent<GameState>().AlterScore(PlayerBase, -100);
        }
    }

    public void newRequest()
    {
        Object.Destroy(desiredItem);
        desiredItem = Instantiate(ritual_itemList[Random.Range(0, ritual_itemList.Length)], transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
        desiredItem.tag = "ItemRequest";
    }
}
