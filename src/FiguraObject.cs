/*
 * A clickable, bouncing figure that shows a random sprite from _allSprites when created and after
 * each collision. setGameMan must run before hasBeenClicked. A click that matches the manager's
 * current alien type detaches the figure, tells the manager to change figure, flies the figure to
 * the absorber and destroys it, then returns true. A mismatch asks the manager to restart and
 * returns false.
 */
using UnityEngine;

public class FiguraObject : MonoBehaviour {

	private float rebote;
	public int id;
	public int alienType;
	public Sprite[] _allSprites;
	private GameManager _gameMan;


	void Awake () {
		rebote = 1.0f;
		// sharedMaterial is the physics material asset itself, so these values reach every
		// collider that uses it.
		GetComponent<BoxCollider2D>().sharedMaterial.bounciness = rebote;
		GetComponent<BoxCollider2D>().sharedMaterial.friction = 0;
		GetComponent<SpriteRenderer>().sprite = _allSprites[Random.Range(0,_allSprites.Length)];
	}

	public void setGameMan(GameManager gameMN){
		_gameMan = gameMN;
	}

	public void setOrdenAndID(int id_value){
		id = id_value;
	}

	public void setAlienType(int id_Type){
		alienType = id_Type;
	}
	public void setPosition(Vector3 position){
		transform.position = position;
	}
	void OnCollisionEnter2D() {
		this.GetComponent<SpriteRenderer>().sprite = _allSprites[Random.Range(0,_allSprites.Length)];
	}

	public bool hasBeenClicked(){
		if (_gameMan.getActualAlienType () == alienType) {
			transform.parent = null;
			_gameMan.changeFigura ();
			// Removing the collider first keeps the flying figure from taking further hits; the
			// 0.4 s destroy lands just after the 0.3 s tween ends.
			Destroy (gameObject.GetComponent<Collider2D> ());
			Vector3 _absorberPosition = _gameMan._absorberEndPoint.transform.position;
			iTween.MoveTo (this.gameObject, iTween.Hash ("x", _absorberPosition.x, "y", _absorberPosition.y + 1f, "z", _absorberPosition.z - 2f, "time", 0.3f));

			Destroy (gameObject,0.4f);
			return true;
		} else {
			Debug.Log ("Diferente tipo... manda a _inputMan");
			_gameMan.restartDeepFiguras ();
			return false;
		}
	}

	public int getID(){
		return id;
	}

	public int getAlientType(){
		return alienType;
	}

	void Update () {
	
	}
}
