/*
 * Rocks the object about z: Start turns it by minus rotationvalue, then iTween swings it linearly
 * to that angle and back, endlessly.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{
	public float rotationvalue = -15;
	public float time = 0.5f;
	void Start ()
	{		
		gameObject.transform.Rotate(new Vector3(0, 0,-rotationvalue));
		iTween.RotateTo(this.gameObject, 
		                iTween.Hash ("z",rotationvalue , "time",time,
		             "looptype", "pingpong","easetype",iTween.EaseType.linear));
	}
	
	void Update ()
	{
		
	}
}
