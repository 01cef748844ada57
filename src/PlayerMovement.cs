/*
 * Moves the player each frame from the Vertical and Horizontal input axes scaled by runSpeed, and
 * sets four animator flags to pick a walk direction from whichever of S, W, D or A is held,
 * checked in that order. Start also resets the key and door flags in stored preferences, so each
 * start of this object begins with the door locked.
 */
using UnityEngine;


public class PlayerMovement : MonoBehaviour
{
    public Animator animator;
    public float runSpeed;
    private float verticalMoveSpeed = 0f;
    private float horizontalMoveSpeed = 0f;

    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("isKeyFounded",0);
        PlayerPrefs.SetInt("isDoorOpened",0);
        
    }

    // Update is called once per frame
    void Update()
    {
        verticalMoveSpeed = Input.GetAxis("Vertical") * runSpeed;
        horizontalMoveSpeed = Input.GetAxis("Horizontal") * runSpeed;        
        
        // Exactly one direction flag is true per frame; holding S and D together shows the
        // downward walk while still moving diagonally.
        if (Input.GetKey (KeyCode.S)){
            animator.SetBool("isVerticalMove",true);
            animator.SetBool("isHorizontalMove",false);
            animator.SetBool("isWalkToLeft",false);
            animator.SetBool("isWalkToBack",false);
        }else if(Input.GetKey (KeyCode.W)){
            animator.SetBool("isVerticalMove",false);
            animator.SetBool("isHorizontalMove",false);
            animator.SetBool("isWalkToLeft",false);
            animator.SetBool("isWalkToBack",true);
        }else if(Input.GetKey (KeyCode.D)) {
            animator.SetBool("isVerticalMove",false);
            animator.SetBool("isHorizontalMove",true);
            animator.SetBool("isWalkToLeft",false);
            animator.SetBool("isWalkToBack",false);
            
            
        }else if(Input.GetKey(KeyCode.A)){
            WalkToLeftAction();
        }else{
            animator.SetBool("isWalkToBack",false);
            animator.SetBool("isVerticalMove",false);
            animator.SetBool("isHorizontalMove",false);
            animator.SetBool("isWalkToLeft",false);
        }
        // Scaling by deltaTime makes runSpeed units per second; with time scale 0 the player
        // stops.
        transform.Translate(horizontalMoveSpeed * Time.deltaTime, verticalMoveSpeed * Time.deltaTime, 0f);



    }

    public  void WalkToLeftAction(){
        animator.SetBool("isVerticalMove",false);
        animator.SetBool("isHorizontalMove",false);
        animator.SetBool("isWalkToLeft",true);
        animator.SetBool("isWalkToBack",false);
        

    }
}
