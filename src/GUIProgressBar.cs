/*
 * A draining time bar driven by GameManager's _totalGameTime. createProgressBar must run first: it
 * spawns a child sprite placed from this object's position. Update then ticks once per whole
 * second of deltaTime, shrinking the sprite's y scale over 0.5 s. On ticks matching one of three
 * copied _timeTriggers it asks the manager to check the star system, and at 100 % it stops and
 * calls finishGame.
 */
using UnityEngine;

public class GUIProgressBar : MonoBehaviour {
	public GameManager _gameMan;
	public enum progressType{Left2Right,Right2Left,Up2Down,Down2Up};
	public progressType _progressType;
	private float _completeTime;
	/// <summary>
	/// The copy in createProgressBar reads indices 0 to 2, so the manager's array needs at least
	/// three entries.
	/// </summary>
	private int[] _timeTriggers = new int [3];
	public Sprite _spriteToAnim;
	private float _actualPercentage;
	private float _totalPercentage = 100.0f;
	private float _actualTime;
	private float _1Segundo= 1f;
	private GameObject _gobjSprite;
	private float _progressValue;
	private float _actualProgressTime;
	private float _totalScaleSteps;
	private Vector3 _spriteScale;
	private Vector3 _parentPosition;
	private float _spritePosX;
	private float _spritePosY;
	private float _spritePosZ;
	private float _spriteWidth;
	private float _spriteHeight;
	private bool _isProgressActive = true;

	void Awake(){
	}

	public void createProgressBar () {	
		_isProgressActive = true;
		_completeTime = _gameMan._totalGameTime;

		_timeTriggers [0] = _gameMan._timeTriggers [0];
		_timeTriggers [1] = _gameMan._timeTriggers [1];
		_timeTriggers [2] = _gameMan._timeTriggers [2];

		_gobjSprite = new GameObject ();
		_gobjSprite.transform.parent = this.transform;
		_gobjSprite.name = "_SpriteProgressBar";
		_gobjSprite.AddComponent<SpriteRenderer> ();
		_gobjSprite.GetComponent<SpriteRenderer> ().sprite = _spriteToAnim;
		_parentPosition = this.transform.position;
		_spriteWidth = _spriteToAnim.bounds.size.x;
		_spriteHeight = _spriteToAnim.bounds.size.y;
		_spritePosX = _parentPosition.x + (_spriteWidth/2);
		_spritePosY = _parentPosition.y + (_spriteHeight /2);
		_spritePosZ = _parentPosition.z;

		_gobjSprite.transform.position = new Vector3 (_spritePosX,_spritePosY,_spritePosZ);

		_spriteScale = _gobjSprite.transform.localScale ;
		// This is percent per second, so a 60 s game gives 100/60 ≈ 1.67.
		_totalScaleSteps = _totalPercentage / _completeTime ;
		_progressValue= _spriteHeight / (_totalScaleSteps);
	}

	void Update () {
		if (_isProgressActive) {
			_actualTime += Time.deltaTime;
			if (_actualTime >= _1Segundo) {

				if (_actualPercentage < _totalPercentage) {
					// The check runs before the counter increments, so a trigger of 10 fires on
					// the eleventh tick.
					checkTimeForMessages ();
					_actualProgressTime++;
					_actualTime = 0;

					float _ratioPrecent = _totalPercentage / _completeTime;
					_actualPercentage = _ratioPrecent * _actualProgressTime;
					float _scaleSprite = (_progressValue * ((_actualPercentage/_totalPercentage) * _totalScaleSteps));
					// This ratio reduces to the fraction of time elapsed: in a 60 s game, tick 30
					// gives 50 % and a y scale of 0.5.
					float _scaleSpriteRatio = _scaleSprite / (_progressValue * _totalScaleSteps);
					iTween.ScaleTo (_gobjSprite, new Vector3 (_spriteScale.x, (1 - _scaleSpriteRatio), _spriteScale.z), 0.5f);
					_spritePosX = _parentPosition.x + (_spriteToAnim.bounds.size.x/2);
					float _calcHeightScale = (_spriteHeight/2) /_totalScaleSteps;
					// Lowers the centre by half the height lost, so with a centred pivot the bar's
					// bottom edge stays at the parent's y.
					_spritePosY = _parentPosition.y + (_spriteHeight /2) - ( _calcHeightScale * ((_actualPercentage/_totalPercentage ) * _totalScaleSteps)) ;
					_spritePosZ = _parentPosition.z;
					_gobjSprite.transform.position = new Vector3 (_spritePosX,_spritePosY,_spritePosZ);
				} else {
					// This branch runs one tick after 100 % is reached, and clearing the flag
					// means finishGame is called only once.
					_isProgressActive = false;
					_gameMan.finishGame ();
				}
			}
		}
	}

	public void stopProgressBar () {
		_isProgressActive = false;
	}

	public void checkTimeForMessages () {
		for (int i = 0; i < _timeTriggers.Length; i++) {
			if (_actualProgressTime == _timeTriggers [i]) {
				_gameMan.checkStarSystemStatus ();
			}
		}
	}
}
