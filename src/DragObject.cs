using UnityEngine;

/// <summary>
/// The drag the scenes' sN_drag components share: a press notes where the object was, dragging
/// moves it under the pointer, and a release that does no step puts it back. A component that has
/// done its step turns itself off and no longer reacts.
/// </summary>
public abstract class DragObject : MonoBehaviour {
	
	Vector3 startPos;
	
	void OnMouseDown ()
	{
		startPos=transform.position;
	}
	
	void OnMouseDrag ()
	{
		if(!enabled) return;
		Vector3 pointer=Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position=new Vector3(pointer.x,pointer.y,transform.position.z);
	}
	
	void OnMouseUp ()
	{
		if(enabled && !Step())
		{
			transform.position=startPos;
		}
	}
	
	/// <summary>
	/// True when the object was let go within one unit of the target.
	/// </summary>
	protected bool Near (GameObject target)
	{
		return Vector3.Distance(transform.position,target.transform.position)<1f;
	}
	
	/// <summary>
	/// Does the scene's step where the drop allows one, and says whether it did.
	/// </summary>
	protected abstract bool Step ();
}
