/*
 * Calls Change_Sprite2 on Scene2's Patren_Selection for 1 and clears Arm1's HandleMove for 2;
 * other values do nothing.
 */
using UnityEngine;

public class AnimationEvent : MonoBehaviour {
	





	public void TimeValue(int i)
	{
		switch(i)
		{
		case 1:GameObject.Find("Scene2").GetComponent<Patren_Selection>().Change_Sprite2();
			    break;
			
		case 2:GameObject.Find("Arm1").GetComponent<Animator>().SetBool("HandleMove",false);
			break;
		
		}
	}



}
