using UnityEngine;

/// <summary>
/// Added to a menu button once it has scaled in: the button pulses, and a tap sends the button's own
/// name up to the scene's script.
/// </summary>
public class ButtonEffect : MonoBehaviour {
	
	void Start ()
	{
		iTween.ScaleTo(gameObject,iTween.Hash("x",1.1f,"y",1.1f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
	
	void OnMouseDown ()
	{
		gameObject.SendMessageUpwards(gameObject.name);
	}
}
