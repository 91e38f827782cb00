using UnityEngine;

/// <summary>
/// Scene 10's spoon: while rect1 is set a drop on "material" takes a scoop, then while rect2 is set
/// a drop on "bowl" pours it.
/// </summary>
public class s10_drag : DragObject {
	
	GameObject material;
	GameObject bowl;
	
	void Start ()
	{
		material=GameObject.Find("material");
		bowl=GameObject.Find("bowl");
	}
	
	protected override bool Step ()
	{
		if(GameManager.Instance.rect1 && Near(material))
		{
			GameManager.Instance.rect1=false;
			GameManager.Instance.rect2=true;
			GameObject.Find("s10").GetComponent<MeltingPlasticController>().decrease();
			return true;
		}
		if(GameManager.Instance.rect2 && Near(bowl))
		{
			GameManager.Instance.rect2=false;
			enabled=false;
			GameObject.Find("s10").GetComponent<MeltingPlasticController>().increase();
			return true;
		}
		return false;
	}
}
