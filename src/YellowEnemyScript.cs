using UnityEngine;

[System.Serializable]
public partial class YellowEnemyScript : MonoBehaviour
{
    public bool vert = false;//true moves up and down, false across
    public float step = 0.05f;//distance moved each frame
    public float maxAmount = 2f;//distance from the start before turning back
    private bool max = false;
    private float Xpos;
    private float Ypos;
    
    /// <summary>
    /// Xpos and Ypos anchor the patrol. Moving the object elsewhere later does not move its turn
    /// points.
    /// </summary>
    public virtual void  Start (){
        Xpos = transform.position.x;
        Ypos = transform.position.y;
        }
    
    /// <summary>
    /// Only one axis, chosen by vert, changes. The other coordinate keeps whatever value it has.
    /// </summary>
    public virtual void  Update (){
        
        // This part deals with the actual movement
        if (vert == true)//if the level is vertical
        {
            // Between the bounds, max keeps its last value, so the enemy keeps heading the same
            // way until it reaches a bound.
            if(max == false)//if max false then we need to move down the screen a bit
            {
                Vector3 position = transform.position;
                position.y = transform.position.y + step;//moving down increments Y
                transform.position = position;
            }
            else//else reverse it
            {
                Vector3 position = transform.position;
                position.y = this.transform.position.y - step;//moving up decrements Y
                transform.position = position;
            }
        }
        else//if level is horizontal
        {
            if(max == false)//if max false then we need to move right the screen a bit
            {
                Vector3 position = transform.position;
                position.x = transform.position.x + step;//moving right increments X
                transform.position = position;
            }
            else//else reverse it
            {
                Vector3 position = transform.position;
                position.x = transform.position.x - step;//moving left decrements X
                transform.position = position;
            }
        }
        
        // This part deals with checking where the enemy is and flipping
        if (vert == true)//if the level is vertical
        {
            // The check runs after the move, so the far bound is passed by up to one step. With
            // step 0.3 and maxAmount 1, the turn comes at 1.2.
            if(transform.position.y >= Ypos+maxAmount)//if our position is above our 
                max = true;                      //original position + our max amount
            else if(transform.position.y <= Ypos)//if our position is below the original 
                max = false;                    //position, flip
        }
        else//if level is horizontal
        {
            if(transform.position.x >= Xpos+maxAmount)//if our position is right of our
                max = true;                          //original position + our max amount
            else if(transform.position.x <= Xpos)//if our position is left the original 
                max = false;                    //position, flip
        }
    }
    
    public virtual void  Main (){
    }
}
