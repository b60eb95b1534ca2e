/*
 * Draws a number or a clock as a row of sprite objects, one child per character of _txtMain.
 * Digits take a sprite from _AllGuiNumbers, and any other character, such as the colon, uses
 * _AllGuiSimbols[0]. The flags choose the mode: a clock counting down from _timeInSeconds, a clock
 * counting up from 00:00, or a points display updated through changePointsValue. When the text
 * keeps its length only the sprites are swapped; otherwise the children are destroyed and rebuilt.
 */
using UnityEngine;

public class GuiNumbersManager : MonoBehaviour {

	public int _timeInSeconds;

	string _txtMain;
	public bool isTimmerIncre,isTimmerDecre,isPointSystem;
	public bool isFinish;
	public Sprite[] _AllGuiNumbers,_AllGuiSimbols;
	public GameObject[] _numObjs;
	int _initTxtSize;

	float timeCounter = 0;
	/// <summary>
	/// Length of one timer tick in seconds.
	/// </summary>
	float timeSeconds =1;

	// Use this for initialization
	void Awake () {
		_txtMain = "0";
		createString();
		createSpriteFromString();
		_initTxtSize = _txtMain.Length;

		if(isPointSystem){
			changePointsValue(0);
		}

	}
	
	void createString(){
		if(isTimmerDecre || isTimmerIncre){
			if(isTimmerIncre){
				_txtMain = "00:00";
				_timeInSeconds = 0;
			}else{
				Vector3 concertedTimes  = convertSecondsToTime(_timeInSeconds);
				_txtMain = createStringFromVector(concertedTimes);
			}
		}else if(isPointSystem){
			_txtMain = "0";
		}
	}

	/// <summary>
	/// Splits seconds into hours, minutes and seconds, stored in a Vector3. Example: 3725 gives
	/// (1,2,5).
	/// </summary>
	Vector3 convertSecondsToTime(int seconds){
		int h = seconds / 3600;
		if(h>0){
			seconds = seconds - (h*3600);
		}else{
			h = 0;
		}
		int m = seconds / 60;
		if(m>0){
			seconds = seconds - (m*60);
		}else{
			m=0;
		}
		return new Vector3(h,m,seconds);
	}
	
	/// <summary>
	/// Each character's width plus a 0.01 gap is added before the child is placed, so each child
	/// sits at the running total to the right of this object.
	/// </summary>
	void createSpriteFromString(){
		_numObjs = new GameObject[ _txtMain.Length ];
		float xOffset= 0;
		for(int a=0; a < _txtMain.Length;a++){
			int value = (int)char.GetNumericValue(_txtMain[a]);
			GameObject num = new GameObject();
			num.transform.parent = transform;
			num.AddComponent<SpriteRenderer>();
			if(value == -1){
				num.GetComponent<SpriteRenderer>().sprite = _AllGuiSimbols[0];
				xOffset += _AllGuiSimbols[0].bounds.size.x;
				num.name = "_Num_:";
			}else{
				num.GetComponent<SpriteRenderer>().sprite = _AllGuiNumbers[value];
				xOffset += _AllGuiNumbers[value].bounds.size.x;
				num.name = "_Num_"+a+"_"+value;
			}
			
			//createw a little gap
			xOffset += 0.01f;

			num.transform.position = new Vector3(transform.position.x+xOffset,transform.position.y,transform.position.z);
			_numObjs[a] = num;
		}
		
	}

	/// <summary>
	/// With one child, the child moves 0.27 left of where it stood. With more children, they spread
	/// out from the first child's position using the parent's Renderer width, which must exist.
	/// Example: a width of 1 puts child 0 at x-0.85, child 1 at x-0.5 and child 2 at x-0.15.
	/// </summary>
	public void setInCenterOfParent(){
		Vector3 firstChildPos = transform.GetChild(0).position;
		for(int child=0; child < transform.childCount   ; child++){
			if(transform.childCount == 1){
				transform.GetChild(child).position = new Vector3(firstChildPos.x-0.27f,firstChildPos.y,firstChildPos.z-0.1f);
			}else{
				float bondsOfParent = transform.parent.GetComponent<Renderer>().bounds.size.x;
				transform.GetChild(child).position = new Vector3(firstChildPos.x-(bondsOfParent/2)+((bondsOfParent/2)-0.15f)*(child-1),firstChildPos.y,firstChildPos.z-0.1f);
			}
		}
	}

	/// <summary>
	/// The text changes in every mode, but the sprites are redrawn only for a points display.
	/// </summary>
	public void changePointsValue(int points){
		_txtMain = points.ToString();
		if(isPointSystem){
			if(_txtMain.Length == _initTxtSize){
				changeSprites();
			}else{
				_initTxtSize = _txtMain.Length;
				removeChilds();
				createSpriteFromString();
			}
		}
	}

	void changeSprites(){
		for(int a=0; a < _numObjs.Length;a++){			
			int value = (int)char.GetNumericValue(_txtMain[a]);
			if(value == -1){
				_numObjs[a].GetComponent<SpriteRenderer>().sprite = _AllGuiSimbols[0];
			}else{
				_numObjs[a].GetComponent<SpriteRenderer>().sprite = _AllGuiNumbers[value];
			}
		}
	}

	public void scaleAllObjects(float scale){
		for(int a=0; a < _numObjs.Length;a++){
			_numObjs[a].transform.localScale = new Vector3(scale,scale,scale);
		}
	}
	
	/// <summary>
	/// Each field has two digits with a leading zero, and hours appear only when above zero.
	/// Example: (1,2,5) gives "01:02:05" and (0,2,5) gives "02:05".
	/// </summary>
	string createStringFromVector(Vector3 values){
		string hs =string.Empty, ms = "00", ss="00";
		
		if(values.x > 0){
			if(values.x>=10) {
				hs = values.x+string.Empty;
			}else{
				hs = "0"+values.x;
			}
			hs = hs+":";
		}
		
		
		if(values.y >= 10) {
			ms = values.y+string.Empty;
		}else{
			ms = "0"+values.y;
		}

		if(values.z >= 10) {
			ss = values.z+string.Empty;
		}else{
			ss = "0"+values.z;
		}
		
		return string.Empty+hs+ms+":"+ss;
	}


	private void Update() {
		if(!isFinish){
			if(isTimmerDecre || isTimmerIncre){
				// Time is counted in one-second ticks. The counter resets to 0 on each tick, so
				// any fraction past the second is dropped. A countdown stops itself at 0 or below.
				timeCounter += Time.deltaTime;
				if(timeCounter >= timeSeconds){
					timeCounter = 0;
					if(isTimmerDecre){
						_timeInSeconds--;
					}else if(isTimmerIncre){
						_timeInSeconds++;
					}

					
					Vector3 concertedTimes  = convertSecondsToTime(_timeInSeconds);
					_txtMain = createStringFromVector(concertedTimes);

					if(_txtMain.Length == _initTxtSize){
						changeSprites();
					}else{
						_initTxtSize = _txtMain.Length;
						removeChilds();
						createSpriteFromString();
					}

					if(_timeInSeconds <= 0){
						isFinish = true;
					}
				}
			}
		}
	}
	
	public void stopTimmer(){
		isFinish = true;
	}
	/// <summary>
	/// Destroy takes effect at the end of the frame, so childCount and GetChild stay stable while
	/// this loop runs.
	/// </summary>
	void removeChilds(){
		for(int a = 0;a< transform.childCount;a++){
			Destroy(transform.GetChild(a).gameObject);
		}
		
	}
}
