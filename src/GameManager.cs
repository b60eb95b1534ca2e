/*
 * Runs one round of the figure-matching level chosen in PlayerPrefs. Awake asks
 * LevelGeneratorManager for the level's depths, target order, figure size and time, then builds
 * two child containers. Child 0 holds, for each depth, the row of target figures shown at
 * _sigFigura and to its right. Child 1 holds the clickable figures spawned at
 * _allienSpawningPoint. changeFigura steps through the targets of a depth and then the next depth,
 * spawning any figure types the new depth still lacks, while restartDeepFiguras resets the current
 * depth to its first target. finishGame runs once to freeze the field, show the end panel and
 * store stars and progress.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameManager : MonoBehaviour {

	//Data Figuras
	public GameObject[] _AllFiguras;
	public GameObject[] _AllNumeros;
	public GameObject[] _AllLetras;

	private int[] _tmpAllGameData;			//unused

	
	//Data PosVisual
	public int _totalFiguras = 10;
	public GameObject _sigFigura;
	public GameObject _sigFiguraRight;
	public GameObject _allienSpawningPoint;
	/// <summary>
	/// Scale of the current target at _sigFigura. Waiting targets use _ScaleFigurasInactive and sit
	/// _nextFigurasXSeparation apart in the row that starts at _sigFiguraRight.
	/// </summary>
	float _ScaleFigurasActive = 1f;
	float _ScaleFigurasInactive = 0.5f;
	float _nextFigsXSeparation = 0.35f;
	

	//Time
	public GuiNumbersManager _GUI_Timmer;
	public GuiNumbersManager _GUI_Points;


	//EndGame
	public GameObject _panelEndGame;
	public GameObject _absorberEndPoint;
	public int[] _timeTriggers = new int[3];
	/// <summary>
	/// Guards finishGame so the end sequence, its sounds and its PlayerPrefs writes happen only
	/// once.
	/// </summary>
	bool _hasFinishGamel = false;
	
	//InputMan
	public GameObject _GOinputMan;
	InputManager _inputMan;
	LevelGeneratorManager _levelMan;
	public Material lineMaterial;


	//Level
	int _actualLevel;
	public List<int> _AllGameData = new List<int>();
	public int _totalOfDeeps; 		//Profundidad de figuras por nivel
	public int _actualDeep; 		//Actual profundida
	/// <summary>
	/// Index of the current target within the depth, and also its child index under that depth's
	/// parent in child 0.
	/// </summary>
	public int _actualFigFromDeep; 	//Figura actual de la profundidad
	public int _actualOrderFig; 	//El orden de las figuras
	/// <summary>
	/// Filled by createObjsFromDeep. setNextFigura checks the shown target's type against the entry
	/// at _actualFigFromDeep.
	/// </summary>
	public int[] _figsFromDeep; 	//Las figuras de esa profundidad nomas pero en orden ya revolcadas	//solo por animacion
	
	public bool canChangeDeep;
	
	public GameObject[] _starSystem;
	/// <summary>
	/// Index of the last star still shown. It starts at _starSystem.Length-1, drops by one per lost
	/// star and reaches -1 when none are left. finishGame turns it into a count by adding one.
	/// </summary>
	int _totalStarsSystem;
	
	public GameObject _flechaMedidor;
	
	//fig status
	enum figStatus{
		Default,
		Correct,
		Incorrect
	};
	GameObject _newFigura;
	public GameObject Obj_Gui_Correct;
	public GameObject Obj_Gui_Incorrect;
	figStatus _figsStatus;

	//timer
	public float _totalGameTime;
	public GUIProgressBar _timeProgressBar;


	//AUDIO
	SoundManager _soundMan;
	
	void Awake () {
		_inputMan = _GOinputMan.GetComponent<InputManager>();
		_levelMan = GetComponent<LevelGeneratorManager>();
		
		if(GameObject.Find("_SoundManager")){
			_soundMan = GameObject.Find("_SoundManager").GetComponent<SoundManager>();
		}
		
		//Building Game
		_actualLevel = PlayerPrefs.GetInt("_levelSelected");
		Debug.Log("Level Selected "+_actualLevel);
		
		_levelMan.levelOptionsByLevel(_actualLevel);
		
		//set pos sequency
		float yPos = _allienSpawningPoint.transform.position.y;
		// Levels 6 to 9 spawn at height 0.5 and levels 10 to 15 at 1.4. Every other level keeps
		// the spawn point's scene height.
		if(_actualLevel > 5 && _actualLevel <10 ){
			yPos = (0.5f);
		}else if(_actualLevel >= 10 && _actualLevel <= 15 ){
			yPos = (1.4f);
		}
		_allienSpawningPoint.transform.position = new Vector3(_allienSpawningPoint.transform.position.x,yPos,_allienSpawningPoint.transform.position.z);
		
		//set totalTime and trigers
		_totalGameTime = _levelMan._totalGameTime;
		_timeTriggers = _levelMan._timeTrigers;

		//rock&roll
		createAtomOfFigures();
		// createAtomOfFigures just above must run first, because the later GetChild(0) and
		// GetChild(1) lookups expect its two containers at those indexes. This call then spawns
		// one clickable per depth-0 target, and the top-up runs last so it counts them.
		createObjsFromDeep(false);
		createRellenoFigsPerDeep();

		_figsStatus = figStatus.Default;
		setNextFigura();

		//Star System
		_totalStarsSystem = _starSystem.Length-1;

		//transform
		iTween.RotateTo(_flechaMedidor.gameObject, iTween.Hash("z", (-40f), "time", (1.5f), "looptype", iTween.LoopType.pingPong,"name","medidor") );

		//create the Timmer
		_timeProgressBar.createProgressBar();
		// The timer display starts from the level's total time, cut to whole seconds.
		_GUI_Timmer._timeInSeconds = (int)_totalGameTime;
		_GUI_Timmer.scaleAllObjects(0.8f);
	}
	
	/// <summary>
	/// Builds the display row for every depth under _LevelAtom. Figure 0 of depth d goes at the
	/// _sigFigura point moved down d units, and figure f&gt;0 goes at _sigFiguraRight moved right
	/// (f-1)*0.35 and down d*0.5. Example: depth 1, figure 3 lands at right.x+0.7, right.y-0.5.
	/// Only depth 0 stays active; changeFigura switches on later depths.
	/// </summary>
	public void createAtomOfFigures(){
		//INIT THE ASTRONAUT
		GameObject goParent = new GameObject();
		goParent.transform.parent = transform;
		goParent.name = "_LevelAtom";
		goParent.transform.position = _sigFigura.transform.position;
		
		//CREATE ALIENS parent
		GameObject goParent2 = new GameObject();
		// _AllAliens is created second so it becomes child 1, after _LevelAtom at child 0.
		goParent2.transform.parent = transform;
		goParent2.name = "_AllAliens";
		goParent2.transform.position = _allienSpawningPoint.transform.position;
		

		Vector3 centeredPos = goParent.transform.position;
		Vector3 centeredPosB = _sigFiguraRight.transform.position;



		_totalOfDeeps = _levelMan._levelDeep;

		for(int d=0;d < _levelMan._levelDeep;d++){
			//TODAS LAS FIGURAS POR PROFUNDIDAD
			GameObject perDeepParent = new GameObject();
			perDeepParent.transform.parent = goParent.transform;
			perDeepParent.name = "_Deep_"+d;
			perDeepParent.transform.position = goParent.transform.position;
			
			for(int f=0;f < _levelMan._figurasPorDeep[d];f++){
				
				GameObject figura;
				if(f == 0){
					//los objectos en esa profundida
					figura = (GameObject)Instantiate(_AllFiguras[_levelMan._levelDeepFigsOrder[d,f]],
					                                       new Vector3(centeredPos.x+(f*_ScaleFigurasActive),
					                                                   centeredPos.y-(d*_ScaleFigurasActive),
					                                                   centeredPos.z-0.5f),Quaternion.identity);
				}else{
					//los objectos en esa profundida
					figura = (GameObject)Instantiate(_AllFiguras[_levelMan._levelDeepFigsOrder[d,f]],
					                                       new Vector3(centeredPosB.x+((f-1)*_nextFigsXSeparation),
					                            							(centeredPosB.y-(d*_ScaleFigurasInactive)),
					                                                   		(centeredPosB.z-0.5f)),Quaternion.identity);
				}

				figura.transform.parent = perDeepParent.transform;
				
				figura.name = "fig_"+_levelMan._levelDeepFigsOrder[d,f]+"_"+f;
				iTween.ScaleTo(figura,new Vector3(_ScaleFigurasInactive,_ScaleFigurasInactive,_ScaleFigurasInactive),0.4f);

				//destroy rigibody and collider
				Destroy(figura.GetComponent<Collider2D>());
				Destroy(figura.GetComponent<Rigidbody2D>());
				
				
			}
			if(d != 0){
				perDeepParent.SetActive(false);
			}
		}
	}
	
	
	/// <summary>
	/// Fills _figsFromDeep with the current depth's targets and makes sure the clickables hold
	/// enough of each type. Only a first call at depth 0 without a failed click spawns one
	/// clickable per target outright. Any other case compares type counts and spawns only the
	/// shortfall. Example: targets 2,2,5 with one type-2 clickable on the field spawns one more 2
	/// and one 5.
	/// </summary>
	public void createObjsFromDeep(bool isFailClick){
		//crear las otras figuras del nivel actual
		_figsFromDeep = new int[_levelMan._figurasPorDeep[_actualDeep]];
		if(_actualDeep == 0 && !isFailClick){
			//FIRST LEVEL
			for(int a=0;a < _figsFromDeep.Length;a++){
				_figsFromDeep[a] = _levelMan._levelDeepFigsOrder[_actualDeep,a];
				instantiateFigura(_levelMan._levelDeepFigsOrder[_actualDeep,a],_allienSpawningPoint.transform.position);
			}
		}else{
			//seguir jalando
			
			int childCount = transform.GetChild(1).childCount;
			int[] childData = getChildData(childCount);
			int[] repeatedChildData = getRepeatedTypes(childData);
			
			getDeepData();
			int[] repeatedDeepData = getRepeatedTypes(_figsFromDeep);
			
			compareDataAndInstantiate(repeatedChildData,repeatedDeepData);
		}
		
	}
	
	/// <summary>
	/// Both arrays are per-type counts from getRepeatedTypes, indexed by type id, so the index a is
	/// itself the type to spawn. It adds deepData[a]-gameData[a] figures when the depth needs more
	/// than exist, and it never removes extras.
	/// </summary>
	public void compareDataAndInstantiate(int[] gameData, int[] deepData){
		for(int a=0; a < gameData.Length ;a++){
			if(deepData[a] != 0 && deepData[a] > gameData[a]){
				for(int o=0;o<(deepData[a]-gameData[a]);o++){
					instantiateFigura(a,_allienSpawningPoint.transform.position);
				}
			}
		}
	}
	
	public void getDeepData(){
		//obtain figs of actual level
		for(int a=0;a < _figsFromDeep.Length;a++){
			_figsFromDeep[a] = _levelMan._levelDeepFigsOrder[_actualDeep,a];
		}
	}
	
	/// <summary>
	/// Reads the type of each clickable under child 1, so every child there needs a FiguraObject
	/// component.
	/// </summary>
	public int[] getChildData(int childCound){
		int[] gameData = new int[childCound];
		for(int a=0;a < childCound;a++){
			gameData[a] = transform.GetChild(1).GetChild(a).GetComponent<FiguraObject>().getAlientType();
		}
		return gameData;
	}
	
	/// <summary>
	/// Builds a histogram of type ids with one slot per _AllFiguras entry, so every id in data must
	/// be below _AllFiguras.Length. Example: 2,2,5 gives 2 in slot 2 and 1 in slot 5.
	/// </summary>
	public int[] getRepeatedTypes(int[] data){
		int[] tmpData = new int[_AllFiguras.Length];
		for(int a=0; a < data.Length ;a++){
			tmpData[data[a]]++;
		}
		return tmpData;
	}
	
	/// <summary>
	/// Spawns a clickable figure, stamps it with its type and this manager, and parents it under
	/// child 1 so later counts include it. It then grows to the level's figure size over 0.1
	/// seconds.
	/// </summary>
	public void instantiateFigura(int idFigura, Vector3 initPos){
		//profundidad de los elementos siempre en continuo 
		GameObject figura = (GameObject)Instantiate(_AllFiguras[idFigura],initPos,Quaternion.identity);
		figura.GetComponent<FiguraObject>().setAlienType(idFigura);
		figura.GetComponent<FiguraObject>().setGameMan(this);
		figura.transform.parent = transform.GetChild(1).transform;
		
		iTween.ScaleTo(figura,new Vector3(_levelMan._levelFigSize,_levelMan._levelFigSize,_levelMan._levelFigSize),0.1f);
	}
	
	/// <summary>
	/// Tops child 1 up to _totalFiguras with random types. Example: 7 clickables and _totalFiguras
	/// 10 adds 3. Random.Range with ints excludes the upper bound, so types run 0 to 9, and
	/// _AllFiguras needs at least _totalFiguras entries.
	/// </summary>
	public void createRellenoFigsPerDeep(){
		int childCount = transform.GetChild(1).childCount;
		if(_totalFiguras > childCount){
			for(int figCounter=0; figCounter < (_totalFiguras - childCount);figCounter++){
				instantiateFigura(UnityEngine.Random.Range(0,_totalFiguras),_allienSpawningPoint.transform.position);
			}
		}
	}
	
	/// <summary>
	/// Type of the figure currently shown as the target. It is set only once setNextFigura has run.
	/// </summary>
	public int getActualAlienType(){
		return _newFigura.GetComponent<FiguraObject>().getAlientType();
	}
	
	/// <summary>
	/// Snaps the active figures of the current depth straight into place. Child 0 goes to
	/// _sigFigura at full scale, and every other active child goes to its slot (child-1)*0.35 right
	/// of _sigFiguraRight at half scale. Inactive children are skipped, which changeFigura uses to
	/// keep the next target out of this snap.
	/// </summary>
	public void rescaleFiguras(){
		
		for(int child=0;child<transform.GetChild(0).GetChild(_actualDeep).childCount;child++){
			//poner los otros correctamente como deben estar disponibles
			if(transform.GetChild(0).GetChild(_actualDeep).GetChild(child).gameObject.activeInHierarchy){
				//arreglar el scaling
				if(child == 0){
					iTween.ScaleTo(transform.GetChild(0).GetChild(_actualDeep).GetChild(child).gameObject,new Vector3(_ScaleFigurasActive,_ScaleFigurasActive,_ScaleFigurasActive),0.4f);
				}else{
					iTween.ScaleTo(transform.GetChild(0).GetChild(_actualDeep).GetChild(child).gameObject,new Vector3(_ScaleFigurasInactive,_ScaleFigurasInactive,_ScaleFigurasInactive),0.4f);
				}
				
				//poner en las vecvl las correctamente
				if(child == 0){
					//el actual poner en el sigFigura			
					transform.GetChild(0).GetChild(_actualDeep).GetChild(child).transform.position = _sigFigura.transform.position;
				}else{
					//lasd demas posiciones
					transform.GetChild(0).GetChild(_actualDeep).GetChild(child).transform.position = 
						new Vector3(_sigFiguraRight.transform.position.x+((child-1)*_nextFigsXSeparation),_sigFiguraRight.transform.position.y,_sigFiguraRight.transform.position.z);
				}
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Shows the target at _actualFigFromDeep after rescaleFiguras has snapped the row: it is
	/// activated and tweened to _sigFigura at full scale. The status set by the caller picks any
	/// extra layout work, and the status is reset to Default at the end so it applies to this call
	/// only.
	/// </summary>
	public void setNextFigura(){
		rescaleFiguras();
		
		transform.GetChild(0).GetChild(_actualDeep).GetChild(_actualFigFromDeep).gameObject.SetActive(true);
		_newFigura = transform.GetChild(0).GetChild(_actualDeep).GetChild(_actualFigFromDeep).gameObject;
		
		//animate
		iTween.MoveTo(_newFigura,_sigFigura.transform.position,0.3f);
		iTween.ScaleTo(_newFigura,new Vector3(_ScaleFigurasActive,_ScaleFigurasActive,_ScaleFigurasActive),0.4f);
		
		switch (_figsStatus) {
		case figStatus.Default:
			break;
		// After a correct pick, the remaining active figures other than child 0 and the new target
		// close up into consecutive slots from _sigFiguraRight. Example: with children 1 and 2
		// hidden and 3 now the target, child 4 moves to slot 0 and child 5 to slot 1.
		case figStatus.Correct:
			//si aparecio correctamiente
			if(_actualFigFromDeep != 0){
				//poner las figuras del deep anterior a la derecha
				int nextFigIndex = 1;
				for(int child=0;child<transform.GetChild(0).GetChild(_actualDeep).childCount;child++){
					//poner los otros correctamente como deben estar disponibles
					if(transform.GetChild(0).GetChild(_actualDeep).GetChild(child).gameObject.activeInHierarchy && child != 0 && child !=_actualFigFromDeep){
						//son los no son activos
						Debug.Log(transform.GetChild(0).GetChild(_actualDeep).GetChild(child).gameObject.name);
						iTween.MoveTo(transform.GetChild(0).GetChild(_actualDeep).GetChild(child).gameObject,
						              new Vector3(_sigFiguraRight.transform.position.x+((nextFigIndex-1)*_nextFigsXSeparation),_sigFiguraRight.transform.position.y,_sigFiguraRight.transform.position.z),0.4f);
						nextFigIndex++;
					}
				}
			}
			break;
		// A failed pick brings the whole depth back: every child is reactivated at half scale in
		// its right-row slot, then the new target, index 0 after restartDeepFiguras, is scaled up
		// again.
		case figStatus.Incorrect:
			//restart all
				for(int child=0;child<transform.GetChild(0).GetChild(_actualDeep).childCount;child++){
					transform.GetChild(0).GetChild(_actualDeep).GetChild(child).gameObject.SetActive(true);
					iTween.ScaleTo(transform.GetChild(0).GetChild(_actualDeep).GetChild(child).gameObject,new Vector3(_ScaleFigurasInactive,_ScaleFigurasInactive,_ScaleFigurasInactive),0.4f);
					//la siguientesFig de la der	
					transform.GetChild(0).GetChild(_actualDeep).GetChild(child).transform.position = 
						new Vector3(_sigFiguraRight.transform.position.x+((child-1)*_nextFigsXSeparation),_sigFiguraRight.transform.position.y,_sigFiguraRight.transform.position.z);
				}
				iTween.ScaleTo(_newFigura,new Vector3(_ScaleFigurasActive,_ScaleFigurasActive,_ScaleFigurasActive),0.4f);
			break;
		}

		// Cross-checks that the figure object in the row and the level order agree on the type at
		// this index.
		if(_newFigura.GetComponent<FiguraObject>().getAlientType() != _figsFromDeep[_actualFigFromDeep]){
			//jamas deberian de ser diferentes
			Debug.LogError("ERROR CRITICO CHECAR IMPROTANTE... ");
		}
		_figsStatus = figStatus.Default;
	}
	
	
	
	
	/// <summary>
	/// Shows the check mark over _sigFigura, slightly in front at z-0.2, under the current depth,
	/// and removes it after half a second.
	/// </summary>
	public void setCorrectCheckGUI(){
		Vector3 posSig = _sigFigura.transform.position;
		GameObject correct = (GameObject)Instantiate(Obj_Gui_Correct,new Vector3(posSig.x,posSig.y,posSig.z-0.2f),Quaternion.identity);
		correct.name = "_Correct_"+_actualDeep;
		correct.transform.parent = transform.GetChild(0).GetChild(_actualDeep).transform;
		Destroy(correct,0.5f);
	}
	
	/// <summary>
	/// Same as the check mark, but the cross stays for one second.
	/// </summary>
	public void setIncorrectCrossGUI(){
		Vector3 posSig = _sigFigura.transform.position;
		GameObject incorrect = (GameObject)Instantiate(Obj_Gui_Incorrect,new Vector3(posSig.x,posSig.y,posSig.z-0.2f),Quaternion.identity);
		incorrect.name = "_Incorrect_"+_actualDeep;
		incorrect.transform.parent = transform.GetChild(0).GetChild(_actualDeep).transform;
		Destroy(incorrect,1);
	}
	
	/// <summary>
	/// Advances after a correct target: hides the current figure and moves the index on. Past the
	/// last target it either finishes the game on the last depth, or opens the next depth, spawns
	/// the clickables it still lacks, tops up the field and shows its first target. Relies on
	/// _soundMan having been found in Awake.
	/// </summary>
	public void changeFigura(){
		Debug.Log("changeFigura "+_actualFigFromDeep);
		Debug.Log("_figsFromDeep.Length "+_figsFromDeep.Length);
		
		//play vos aliado
		int randVoice = UnityEngine.Random.Range(1,5);
		// Int Random.Range excludes 5, so the voice name is one of _OhNo_1 to _OhNo_4.
		string nameVoice = "_OhNo_"+randVoice;
		_soundMan.playSound(nameVoice);
		
		_figsStatus = figStatus.Correct;
		transform.GetChild(0).GetChild(_actualDeep).GetChild(_actualFigFromDeep).gameObject.SetActive(false);
		
		_actualFigFromDeep ++;
		
		if(_actualFigFromDeep >= _figsFromDeep.Length){
			//siguiente deep o finish
			Debug.Log("mayor...  "+_figsFromDeep.Length);
			if(_actualDeep == _totalOfDeeps-1 ){
				Debug.Log("Finish");
				finishGame ();
			}else{
				Debug.Log("Sig "+_figsFromDeep.Length);
				// This runs while _actualDeep still points at the finished depth. The new depth's
				// parent and first figure are activated before createObjsFromDeep and
				// setNextFigura read them.
				rescaleFiguras();
				_actualDeep++;
				_actualFigFromDeep = 0;
				transform.GetChild(0).GetChild(_actualDeep).gameObject.SetActive(true);
				transform.GetChild(0).GetChild(_actualDeep).GetChild(_actualFigFromDeep).gameObject.SetActive(true);
				

				
				createObjsFromDeep(false);
				createRellenoFigsPerDeep();
				setNextFigura();				
				
			}
				
		}else{
			// Hiding the new target keeps rescaleFiguras from snapping it into place.
			// setNextFigura then reactivates it and tweens it from its row slot to _sigFigura.
			transform.GetChild(0).GetChild(_actualDeep).GetChild(_actualFigFromDeep).gameObject.SetActive(false);
			Debug.Log("Elseee "+_actualFigFromDeep);
			Debug.Log("Fue correcta una figura.");
			setNextFigura();
			setCorrectCheckGUI();
		}
	}
	
	/// <summary>
	/// Handles a failed pick by going back to the first target of the current depth with Incorrect
	/// status. createObjsFromDeep(true) takes the shortfall path even on depth 0, so clickables
	/// already on the field are counted rather than duplicated.
	/// </summary>
	public void restartDeepFiguras(){
		
		//play fail
		_soundMan.playSound("_failSound");
		
		_actualFigFromDeep = 0;
		_figsStatus = figStatus.Incorrect;
		createObjsFromDeep(true);
		
		setNextFigura();
		setIncorrectCrossGUI();
	}
	
	/// <summary>
	/// Spawns one clickable of any random type at the fixed point (0,3,0) instead of the spawn
	/// point.
	/// </summary>
	public void addNewFigura() {
		instantiateFigura(UnityEngine.Random.Range(0,_AllFiguras.Length),new Vector3(0,3,0));
	}

	void Update () {
		
	}
	
	/// <summary>
	/// Ends the round once: freezes the clickables, stops both timers, slides the end panel to y
	/// 0.7 after a one-second delay and stores the result in PlayerPrefs.
	/// </summary>
	public void finishGame(){
		if(!_hasFinishGamel){
				Debug.Log("YAaaaa");
				removeBouncingFromObjs();
				_hasFinishGamel = true;
				// The score is 0 when nothing was earned; otherwise it gets one more _pointsValue
				// on top. Example: a total of 300 and a value of 50 give 350.
				int punts = 0;
				if(_inputMan._pointsTotal > 0 ){
					punts = (_inputMan._pointsTotal+_inputMan._pointsValue);
				}
				
				_timeProgressBar.stopProgressBar();
				_GUI_Timmer.stopTimmer();
				
				
				Vector3 pos = _panelEndGame.transform.position;
				iTween.MoveTo(_panelEndGame.gameObject,iTween.Hash("x",pos.x, "y", 0.7f,"z",pos.z,"time", (1.5f), "delay", (1f)) );
				
				// Turns the last-star index into a star count. Example: 3 stars with one lost
				// leaves index 1, so the level scores 2.
				_totalStarsSystem = _totalStarsSystem + 1;		//mod
				
				_panelEndGame.GetComponent<PanelEndGame>().setValues(_totalStarsSystem,punts);
				
				if(_totalStarsSystem  >= 1){
					//play endGame with stars
					_soundMan.playSound("_WinGame");
				}else{
					//play end game alone
					_soundMan.playSound("_endGame");
				}
				
				
				
				//guardar menos stars si no bajo nivel ... aguas que cambia el valor de todas maneras!!!!
				string levelInfo = PlayerPrefs.GetString("_levelStars");
				// _levelStars is a comma list with one entry per level, and levels count from 1.
				// This level's entry at _actualLevel-1 is replaced and the list is joined back.
				// Example: "3,2,0" for level 2 with 1 star becomes "3,1,0".
				string[] levelInfoSplitted = levelInfo.Split(',');
				levelInfoSplitted[_actualLevel-1] = _totalStarsSystem+string.Empty;
				
				string levelInfoJoint =  string.Empty;
				for(int start=0;start <levelInfoSplitted.Length-1 ;start++){
					levelInfoJoint = levelInfoJoint + levelInfoSplitted[start]+',';
				}
				levelInfoJoint = levelInfoJoint + levelInfoSplitted[levelInfoSplitted.Length-1];
				PlayerPrefs.SetString("_levelStars",levelInfoJoint);
				
				//si se pasa el nivel
				if(_totalStarsSystem >= 2 && _actualLevel < levelInfoSplitted.Length){		//mod subidas de nivel
					int _levelActual = PlayerPrefs.GetInt("_levelSelected");
					_levelActual = _levelActual + 1;
					PlayerPrefs.SetInt("_levelSelected",_levelActual);
					
					string levelInfo2 = PlayerPrefs.GetString("_levelStars");
					string[] levelInfoSplitted2 = levelInfo2.Split(',');
					levelInfoSplitted2[_actualLevel] = 0+string.Empty;
					
					string levelInfoJoint2 =  string.Empty;
					for(int start=0;start <levelInfoSplitted2.Length-1 ;start++){
						levelInfoJoint2 = levelInfoJoint2 + levelInfoSplitted2[start]+',';
					}
					levelInfoJoint2 = levelInfoJoint2 + levelInfoSplitted2[levelInfoSplitted2.Length-1];
					PlayerPrefs.SetString("_levelStars",levelInfoJoint2);
				}else{
					// Otherwise the stored selection is written back unchanged, so the next round
					// replays this level.
					int _levelActual = PlayerPrefs.GetInt("_levelSelected");
					PlayerPrefs.SetInt("_levelSelected",_levelActual);
				}
			}
			
	}

	/// <summary>
	/// Freezes every clickable by setting bounciness to 0, drag to 10 and making the body
	/// kinematic. sharedMaterial edits the shared physics material itself, so any other collider
	/// using it also loses its bounce. Each child needs a BoxCollider2D and a Rigidbody2D.
	/// </summary>
	public void removeBouncingFromObjs(){
		for(int c=0; c < transform.GetChild(1).childCount; c++){
			if(transform.GetChild(1).GetChild(c).gameObject != null){
				transform.GetChild(1).GetChild(c).GetComponent<BoxCollider2D>().sharedMaterial.bounciness = 0;
				transform.GetChild(1).GetChild(c).GetComponent<Rigidbody2D>().drag = 10;
				transform.GetChild(1).GetChild(c).GetComponent<Rigidbody2D>().isKinematic = true;
			}
		}
	}

	public int getActualIDFigura(){
		return _newFigura.GetComponent<FiguraObject>().getID();
	}
	
	/// <summary>
	/// Takes away one star. The star at the current index shakes for half a second, and its
	/// oncomplete calls desactivateStar on this object, which hides the star and lowers the index.
	/// At -1 no stars are left and nothing happens.
	/// </summary>
	public void checkStarSystemStatus(){
		if(_totalStarsSystem != -1){
			iTween.ShakeScale(_starSystem[_totalStarsSystem].gameObject,iTween.Hash("x", 2f,"y",2f,"z",2f,"time",0.5f,"oncomplete","desactivateStar","oncompletetarget",this.gameObject
			                  
			                  ));
			
			_soundMan.playSound("_loseStar");
		}
	}
	
	public void desactivateStar(){
		_starSystem[_totalStarsSystem].SetActive(false);
		_totalStarsSystem--;
	}
}
