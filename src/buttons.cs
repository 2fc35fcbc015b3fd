/*
 * Button handlers that each spend one shared skill point from Stats to raise one stat, at index 0,
 * 1 or 2 of Stats.statray. With no points left they change nothing and only log a message.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttons : MonoBehaviour
{
    void Start()
    {
		
    }

    // Update is called once per frame
    void Update()
    {
        
    }
	//create functions for buttons
	public void AddButtonStr()
	{
        // This check keeps these handlers from pushing skillPoints below zero.
        if (Stats.skillPoints > 0)
        {
            Stats.statray[0]++;
            Debug.Log("You pressed the button");
            Stats.skillPoints--;
        }
        else
        {
            Debug.Log("You don't have anymore skill points!");
        }
		 
	}
	
	public void AddButtonCha()
	{
		// Same rule as the strength button, applied to index 1.
		if (Stats.skillPoints > 0)
        {
            Stats.statray[1]++;
            Debug.Log("You pressed the button");
            Stats.skillPoints--;
        }
        else
        {
            Debug.Log("You don't have anymore skill points!");
        }
	}
	
	public void AddButtonInt()
	{
        if (Stats.skillPoints > 0)
        {
            Stats.statray[2]++;
            Debug.Log("You pressed the button");
            Stats.skillPoints--;
        }
        else
        {
            Debug.Log("You don't have anymore skill points!");
        }
    }
}
