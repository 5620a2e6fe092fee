/*
 * Lets the mouse drag this object by its collider. It keeps the grab offset so the object does not
 * jump to the pointer, hides the cursor while the button is held, and raises down, move and up
 * events for listeners.
 */
using System;
using UnityEngine;


[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
	
	private Vector3 screenPoint;
	private Vector3 offset;

	//Action
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;

	void OnMouseDown()
	{
		// Distance from the pointer to the object at press time; OnMouseDrag adds it back each
		// frame.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Screen.showCursor = false;

		if (ActionDownEvent != null)
		{
			ActionDownEvent();
		}
	}

	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;

		if (ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}

	}

	void OnMouseUp()
	{
		Screen.showCursor = true;

		if (ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}
}
