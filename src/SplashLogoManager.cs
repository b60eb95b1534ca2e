/*
 * Keeps its first instance across scene loads and removes _fondoNegro and _splashLogo after three
 * seconds; later instances destroy their own object.
 */
using UnityEngine;

public class SplashLogoManager : MonoBehaviour {

    public static SplashLogoManager _SplashMan;

    public GameObject _fondoNegro;
    public GameObject _splashLogo;
    
	// Use this for initialization
	void Awake ()
    {
        if (!_SplashMan)
        {

            _SplashMan = this;
            DontDestroyOnLoad(this);
            Destroy(this._fondoNegro, 3f);
            Destroy(this._splashLogo, 3f);
        }
        else
        {
            Destroy(this.gameObject);
        }
	}
	
}
