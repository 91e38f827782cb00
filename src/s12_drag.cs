using UnityEngine;

/// <summary>
/// Scene 12's paint tool: a drop on "board" paints it in the chosen bucket's colour.
/// </summary>
public class s12_drag : DragObject {
	
	GameObject board;
	
	void Start ()
	{
		board=GameObject.Find("board");
	}
	
	protected override bool Step ()
	{
		if(!Near(board)) return false;
		enabled=false;
		board.GetComponent<tk2dSprite>().SetSprite(board.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("board"+GameManager.Instance.colorSelect));
		GameObject.Find("s12").GetComponent<BucketPaintController>().showNext();
		return true;
	}
}
