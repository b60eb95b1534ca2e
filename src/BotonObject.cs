/*
 * Acts on a button press according to the button's enum type. Most types load a named scene,
 * IntroSigImagen hands off to an InstruccionesManager on the same object, and the arrow types only
 * log. Level and paging buttons read a number from their object name.
 */
using UnityEngine;
using System.Collections;

public class BotonObject : MonoBehaviour {

	public enum botonType{Jugar,Instrucciones,Creditos,Regresar,Continuar,IntroSigImagen,FlechaIzq, FlechaDer, NivelSelectPaginador, Nivel, Home};
	public botonType menuBtnType;

	public void hasBeenClicked(){
		switch(menuBtnType){
		case botonType.Jugar:
			Debug.Log ("Jugar");
			Application.LoadLevel("mainLevelSelector");
			break;
		case botonType.Instrucciones:
			Application.LoadLevel("mainInstrucciones");
			break;
		case botonType.Creditos:
			Debug.Log ("Creditos");
			Application.LoadLevel("mainCredits");
			break;
		case botonType.Home:
			Debug.Log ("Home");
			Application.LoadLevel("mainMenu");
			break;
		case botonType.IntroSigImagen:
			Debug.Log ("IntroSigImagen");
			this.GetComponent<InstruccionesManager> ().hasBeenClicked ();
			break;
		case botonType.Regresar:
			Application.LoadLevel("mainMenu");
			break;
		case botonType.FlechaDer:
			Debug.Log ("Regresar");
			break;
		case botonType.FlechaIzq:
			Debug.Log ("Regresar");
			break;
		case botonType.Nivel:
			// Level buttons need a name like Nivel_3, where the part after the first '_' is stored
			// as _levelSelected (here 3) before mainGame loads. A name without '_' or with a
			// non-numeric second part throws.
			string[] _spliter = this.name.Split ('_');
			string _idLevel = _spliter [1];
			Debug.Log ("this.name => " + _idLevel);
			PlayerPrefs.SetInt ("_levelSelected",int.Parse(_idLevel));
			Application.LoadLevel("mainGame");
			break;

		case botonType.NivelSelectPaginador:
			string[] _splitPag = this.name.Split ('_');
			string _pag = "_Pag_" + _splitPag [1];
			Debug.Log ("this.name => " + this.name);
			// The LevelSelectorManager must sit on the grandparent, and the parent needs at least
			// six children, since its sixth child slides to this button's x in 0.5 s.
			this.transform.parent.parent.GetComponent<LevelSelectorManager> ().changePag (_pag);
			Hashtable _hash = new Hashtable ();

			_hash.Add ("x", this.transform.position.x);
			_hash.Add ("time", 0.5f);
			_hash.Add ("easetype", "linear");

			iTween.MoveTo (this.transform.parent.GetChild (5).gameObject, _hash);

			break;
		}
	}

	void Update () {
	
	}
}
