/*
 * Moves a player from two named input axes each frame and drives its Animator. Start sets the
 * animator's PlayerNumber from the object's name. Update scales the input by speed and frame time
 * and translates the player, then UpdateAnimation flips the facing, turns the carrying layer on or
 * off from ItemHandling's inventory, and toggles walking.
 */
using UnityEngine;
public class Movement : MonoBehaviour {

    public float speed;
    Vector3 newPosition = new Vector3();
    /// <summary>
    /// The two vectors differ only in the sign of x, which mirrors the sprite; 2.5 is the shared
    /// size.
    /// </summary>
    Vector3 TurnLeftVec = new Vector3(2.5f, 2.5f, 1.0f);
    Vector3 TurnRightVec = new Vector3(-2.5f, 2.5f, 1.0f);
    public string Horizontal_Axis;
    public string Vertical_Axis;
    GameObject m_Stage;
    Animator animator;
	
	void Start () {
        animator = this.gameObject.GetComponent<Animator>();
        // Any other object name leaves PlayerNumber at the animator's default value.
        switch (this.gameObject.name)
        {
            case "Player_1":
                animator.SetInteger("PlayerNumber", 0);
                break;
            case "Player_2":
                animator.SetInteger("PlayerNumber", 1);
                break;
            case "Player_3":
                animator.SetInteger("PlayerNumber", 2);
                break;
            default:
                break;
        }
        m_Stage = GameObject.Find("Stage");

    }
	
	// Update is called once per frame
	void Update () 
    {
        float xvalue = Input.GetAxis(Horizontal_Axis);
        float yvalue = Input.GetAxis(Vertical_Axis);
        newPosition = new Vector3(xvalue, yvalue, 0.0f);
        // Only a full diagonal push is normalized, giving length 1 instead of about 1.414; partial
        // diagonals keep their raw length.
        if (Mathf.Abs(xvalue) == 1 && Mathf.Abs(yvalue) == 1)
        { 
            newPosition = newPosition.normalized;
        }
        // E.g. with speed 5 and a 0.02 s frame, a full push moves the player 0.1 units.
        newPosition*=speed*Time.deltaTime;
        transform.Translate(newPosition);

        UpdateAnimation();
	}
    
    private void UpdateAnimation()
    {
        //Determines character's direction
        if (Input.GetAxis(Horizontal_Axis) > 0)
        {
            this.transform.localScale = TurnRightVec;
        }
        else if (Input.GetAxis(Horizontal_Axis) < 0)
        {
            this.transform.localScale = TurnLeftVec;
        }

        //Determines animation to move with character
        if (GetComponent<ItemHandling>().playerInventory.get_full())
        {
            // Layer 1 gets full weight only while the inventory is full, so the carrying animation
            // plays over the base layer.
            animator.SetLayerWeight(1, 1.0f);
        }
        else
        {
            animator.SetLayerWeight(1, 0);
        }

        //Only use walking animation when move in any direction
        if (Input.GetAxis(Horizontal_Axis) != 0 || Input.GetAxis(Vertical_Axis) != 0)
        {
            animator.SetBool("Walking", true);
        }
        else
        {
            animator.SetBool("Walking", false);
        }
    }

}
