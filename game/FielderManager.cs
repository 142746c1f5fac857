/*
 * Holds the fielders and their fielding arrangements, matched by index: position i of the current
 * arrangement belongs to fielderTransforms[i]. FielderUpdate, which other code calls, first
 * applies a pending arrangement change once. It then lets Fielderfollowball move the nearest
 * fielder toward the ball and runs every fielder's AIUpdate.
 */
using UnityEngine;

public class FielderManager : MonoBehaviour {
	
	public static FielderManager fm; 
	public FieldingArrangement[] allFielderPositions;
	public FieldingArrangement currentFielderPosition;

	public Transform[] fielderTransforms;
    public FielderAI[] fielderAIs;

    public int activeIndex;
    public bool change;

	void Awake()
	{
		fm = this;
	}

    void Start()
    {
        // Start sets index 0 together with change. The first FielderUpdate therefore advances to
        // index 1, or back to 0 when there is a single arrangement.
        activeIndex = 0;

        currentFielderPosition = allFielderPositions[activeIndex];

        change = true;

        //Fielder AIs
        fielderAIs = new FielderAI[fielderTransforms.Length];
        // Each fielder transform must carry a FielderAI.
        for (int i = 0; i < fielderAIs.Length; i++)
        {
            fielderAIs[i] = fielderTransforms[i].GetComponent<FielderAI>();
        }
        
    }

    public void FielderUpdate() {
        

        if(change)
        {
            changeFielderPositionToNext();
            change = false;
        }
        Fielderfollowball.ffd.FindClosestPlayer();
	    

        Fielderfollowball.ffd.UpdateFollow();


        for (int i = 0; i < fielderAIs.Length; i++)
        {
            fielderAIs[i].AIUpdate();
        }
	}

	public void startUpdate(){
	}
	
	public void refreshPositions()
	{
        // Each arrangement needs at least as many positions as there are fielder transforms.
        for (int i = 0; i < fielderTransforms.Length; i++)
        {
            fielderTransforms[i].position = currentFielderPosition.position[i];
            fielderAIs[i].playIdleAnimation();
            
            fielderAIs[i].isThrowStarted = false;

            fielderAIs[i].lookAtWicket();
        }
	}
	
    public void changeFielderPositionToNext()
    {
        // Wraps past the last arrangement: with 3 arrangements, index 2 advances to 0.
        if ((++activeIndex) > allFielderPositions.Length - 1)
        {
            activeIndex = 0;
        }
        currentFielderPosition = allFielderPositions[activeIndex];
        refreshPositions();
    }
}
