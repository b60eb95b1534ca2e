/*
 * Bobs a button forever: Awake records where the button was placed, then Animations tweens it
 * linearly to that spot plus the _moveIn offsets and back in a ping-pong loop.
 */
using UnityEngine;
using System.Collections;

public class BotonBasicAnimsController : MonoBehaviour {

	public float _moveIn_X;
	public float _moveIn_Y;
	public float _moveIn_Z;
	public float _timeDuration;
	public float _timeDelay;
	private Hashtable _iTweenHash;
	private Vector3 _finalPos;

	void Awake () {
		_finalPos = this.transform.position;
		Animations ();
		
	}

	public void Animations(){
		_iTweenHash = new Hashtable();
		// For example, a start y of 2 and a _moveIn_Y of 0.5 swing the button between y 2 and y
		// 2.5.
		_iTweenHash.Add("x",_finalPos.x+_moveIn_X);
		_iTweenHash.Add("y",_finalPos.y + _moveIn_Y);
		_iTweenHash.Add("z",_finalPos.z + _moveIn_Z);
		_iTweenHash.Add("delay",_timeDelay);
		_iTweenHash.Add("time",_timeDuration);
		_iTweenHash.Add("easetype","linear");
		_iTweenHash.Add("looptype","pingpong");

		iTween.MoveTo (this.gameObject,_iTweenHash);
	}

}
