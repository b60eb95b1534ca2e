/*
 * Turns each new mouse press into one 2D raycast and acts on what it hits. A FiguraObject hit
 * decides through hasBeenClicked whether the pick was correct, and a correct pick adds
 * _pointsValue to the score shown on _GUI_Points. Tagged buttons load the level selector, reload
 * the current scene or go to scene 0. Each action is sent to analytics when a tracker is assigned.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {
	 Ray ray;
	 RaycastHit2D hit;
	public Camera mainCamera;
	
	/// <summary>
	/// Starts true so Update may fire. Update clears it before calling clickTrigger, which works
	/// only while it is false and sets it back at the end, so each press is handled once.
	/// </summary>
	bool oneClick = true;
	
	public int _totalClicks;
	public int _totalCorrect;

	public int _pointsTotal;
	public int _pointsValue;
	public float _pointsMultiply;
	
	public GuiNumbersManager _GUI_Points;

	//Google Analytics
	public GoogleAnalyticsV3 googleAnalytics;


	void Awake() {
		_pointsTotal = 0;
	}


	void callPause () {
		print ("Se enviara a pausa el juego.");
	}
	
	public void clickTrigger(){
		if(!oneClick){
			_totalClicks++;
			// Physics2D.Raycast uses only the x and y of the ray's origin and direction.
			ray = Camera.main.ScreenPointToRay(Input.mousePosition); //MOD Para android fixed
			hit = Physics2D.Raycast(ray.origin,ray.direction);

			if(hit && hit.collider){
				if(hit.collider.GetComponent<FiguraObject>() !=null){
					// hasBeenClicked decides whether the pick is correct, and only the correct
					// branch adds points.
					if(hit.collider.GetComponent<FiguraObject>().hasBeenClicked()){
						//correct
						Debug.Log("Click Correcto.");
						//aumentar el total de aciertos
						_totalCorrect++;
						_pointsMultiply = 1;
						
						_pointsTotal = _pointsTotal + _pointsValue;
						_GUI_Points.changePointsValue(_pointsTotal);


						//Google Analytics
						if (googleAnalytics != null) {
							googleAnalytics.LogEvent(new EventHitBuilder()
							                         .SetEventCategory("MainGame")
							                         .SetEventAction("CorrectClick")
							                         .SetEventLabel(hit.collider.name)
							                         .SetEventValue(1));
						}


					}else{
						//incorrect

						// Google Analytics
						if (googleAnalytics != null) {
							googleAnalytics.LogEvent(new EventHitBuilder()
							                         .SetEventCategory("MainGame")
							                         .SetEventAction("IncorrectClick")
							                         .SetEventLabel(hit.collider.name)
							                         .SetEventValue(1));
						}
					}
				}
				
				// These tag checks run separately from the FiguraObject check above. GUI goes to
				// the level selector, GUIRetry reloads the current scene and GUIHome loads scene
				// 0.
				if(hit.collider.tag == "GUI"){
					if (googleAnalytics != null) {
						googleAnalytics.LogEvent(new EventHitBuilder()
						                         .SetEventCategory("MainGame")
						                         .SetEventAction("NextLevel")
						                         .SetEventLabel(hit.collider.name)
						                         .SetEventValue(1));
					}

					Application.LoadLevel("mainLevelSelector");
				}
				
				if(hit.collider.tag == "GUIRetry"){
					if (googleAnalytics != null) {
						googleAnalytics.LogEvent(new EventHitBuilder()
						                         .SetEventCategory("MainGame")
						                         .SetEventAction("RetryGame")
						                         .SetEventLabel(hit.collider.name)
						                         .SetEventValue(1));
					}

					//reintentar juego
					Application.LoadLevel( Application.loadedLevel);
				}

				if(hit.collider.tag == "GUIHome"){

					if (googleAnalytics != null) {
						googleAnalytics.LogEvent(new EventHitBuilder()
						                         .SetEventCategory("MainGame")
						                         .SetEventAction("GoHome")
						                         .SetEventLabel(hit.collider.name)
						                         .SetEventValue(1));
					}

					//ir al inicio
					Application.LoadLevel(0);
				}
			}
			oneClick = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Draws the last click ray, 10 units long, in the Scene view.
		Debug.DrawRay(ray.origin,ray.direction * 10,Color.cyan);
		if(oneClick && Input.GetMouseButtonDown(0)){
			oneClick = false;
			clickTrigger();
		}
	}
}
