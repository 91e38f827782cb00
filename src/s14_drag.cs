using UnityEngine;

/// <summary>
/// Scene 14's glue: a drop on "paper" glues it.
/// </summary>
public class s14_drag : DragObject {
	
	GameObject paper;
	
	void Start ()
	{
		paper=GameObject.Find("paper");
	}
	
	protected override bool Step ()
	{
		if(!Near(paper)) return false;
		enabled=false;
		GameObject.Find("s14").GetComponent<GlueLevel>().glueOut();
		return true;
	}
}
