/*
 * Tweens its object linearly toward the _finalPos transform's position, starting once from Awake.
 * The _anim value picks the variant: MoveToSelectLevel names doSomething as the completion
 * callback, which starts a second move down to a fixed height. MoveToPingPon loops back and forth,
 * and values without a case start no tween.
 */
using UnityEngine;
using System.Collections;

public class AnimationController : MonoBehaviour {
	
	public enum animationType{MoveTo,MoveToSelectLevel,MoveToPingPon,Rotate,MakeBigger,MakeSmaller};
	public animationType _anim;
	public Transform _finalPos;
	public float _timeDuration;
	public float _timeDelay;
	private Hashtable _iTweenHash;

	void Awake () {
		Animations ();
		
	}

	public void Animations(){
		// A new table on each call means the Add calls never meet an existing key, which
		// Hashtable.Add would reject; _finalPos must be assigned before Awake runs.
		_iTweenHash = new Hashtable();
		_iTweenHash.Add("x",_finalPos.position.x);
		_iTweenHash.Add("y",_finalPos.position.y);
		_iTweenHash.Add("z",_finalPos.position.z);
		_iTweenHash.Add("delay",_timeDelay);
		_iTweenHash.Add("time",_timeDuration);
		_iTweenHash.Add("easetype","linear");

		switch (_anim){
		case animationType.MoveTo:
			iTween.MoveTo (this.gameObject,_iTweenHash);
			_iTweenHash.Add ("oncomplete","DoSomething");
			break;
		case animationType.MoveToSelectLevel:
			// When the move ends, iTween calls the method with this name on the oncompletetarget
			// object.
			_iTweenHash.Add("oncomplete","doSomething");
			_iTweenHash.Add ("oncompletetarget", this.gameObject);
			iTween.MoveTo (this.gameObject,_iTweenHash);
			break;
		case animationType.MoveToPingPon:
			_iTweenHash.Add("looptype","pingpong");
			iTween.MoveTo (this.gameObject,_iTweenHash);
			break;
		}
	}

	public void doSomething(){
		Debug.Log ("Move to ");
		// Keeps the target x and z but lands at y = -6, starting after 0.5 s and taking 1.5 s.
		float _fixValue = -6f;

		Hashtable _hash = new Hashtable();
		_hash.Add("x",_finalPos.position.x);
		_hash.Add("y",_fixValue);
		_hash.Add("z",_finalPos.position.z);
		_hash.Add("delay",0.5f);
		_hash.Add("time",1.5f);
		_hash.Add("easetype","linear");
		iTween.MoveTo (this.gameObject,_hash);


	}

}
