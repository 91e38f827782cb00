using UnityEngine;

/// <summary>
/// Scene 15's items: a drop on "ludopaper" places the item, ends its pulse and makes the next one
/// draggable.
/// </summary>
public class s15_drag : DragObject {
	
	GameObject ludopaper;
	
	void Start ()
	{
		ludopaper=GameObject.Find("ludopaper");
	}
	
	protected override bool Step ()
	{
		if(!Near(ludopaper)) return false;
		enabled=false;
		iTween.Stop(gameObject);
		transform.localScale=new Vector3(1f,1f,1f);
		GameObject.Find("s15").GetComponent<ObjectPlacementLevel>().dragObjs();
		return true;
	}
}
