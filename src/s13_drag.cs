using UnityEngine;

/// <summary>
/// Scene 13's cutter: while rect1 is set a drop on "ruller1" makes the first cut; while rect2 is set
/// a drop on "ruller2" makes the second.
/// </summary>
public class s13_drag : DragObject {
	
	GameObject ruller1;
	GameObject ruller2;
	
	void Start ()
	{
		ruller1=GameObject.Find("ruller1");
		ruller2=GameObject.Find("ruller2");
	}
	
	protected override bool Step ()
	{
		if(GameManager.Instance.rect1 && Near(ruller1))
		{
			GameManager.Instance.rect1=false;
			enabled=false;
			GameObject.Find("s13").GetComponent<CutterLevel>().reposCutter();
			return true;
		}
		if(GameManager.Instance.rect2 && Near(ruller2))
		{
			GameManager.Instance.rect2=false;
			enabled=false;
			GameObject.Find("s13").GetComponent<CutterLevel>().moveOutCutter();
			return true;
		}
		return false;
	}
}
