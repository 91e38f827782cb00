using UnityEngine;

/// <summary>
/// Added to what can now be dragged: its scale pulses around 1.
/// </summary>
public class ScaleBtnEffect : MonoBehaviour {
	
	void Start ()
	{
		transform.localScale=new Vector3(0.9f,0.9f,1f);
		iTween.ScaleTo(gameObject,iTween.Hash("x",1.1f,"y",1.1f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
}
