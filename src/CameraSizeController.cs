/*
 * Each frame, in the editor too, sizes the orthographic camera so its view is _targetWidth pixels
 * wide at _pixelsToUnits pixels per unit.
 */
using UnityEngine;
 
[ExecuteInEditMode]
public class CameraSizeController : MonoBehaviour {
 
	public int _targetWidth = 640;
	public int _pixelsToUnits = 100;
 
	void Update () {
		int _heightCalc = Mathf.RoundToInt(((float)_targetWidth / Screen.width) * Screen.height);
		GetComponent<Camera>().orthographicSize = (float)_heightCalc / _pixelsToUnits / 2;
	}
 
}
