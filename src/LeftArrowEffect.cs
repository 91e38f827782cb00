using UnityEngine;

/// <summary>
/// Added to the "next" arrow once it has arrived: the arrow nudges left and back, and a tap sends
/// "next" up to the scene's script.
/// </summary>
public class LeftArrowEffect : MonoBehaviour {
	
	void Start ()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",transform.localPosition.x-0.2f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
	
	void OnMouseDown ()
	{
		gameObject.SendMessageUpwards("next");
	}
}
