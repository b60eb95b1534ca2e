using UnityEngine;

/// <summary>
/// Keeps one sound player across scenes and plays named clips. The first instance is kept as
/// _SoundMan and survives scene loads, and later ones destroy their object.
/// </summary>
public class SoundManager : MonoBehaviour {

    public SoundObject[] _gameSounds;

    public static SoundManager _SoundMan;

	// Use this for initialization
	void Awake () {
        this.transform.position = new Vector3(0, 0, 0);
        if (this.gameObject.GetComponent<SoundManager>() )
        {
            if (!_SoundMan)
            {
                _SoundMan = this;
                DontDestroyOnLoad(this);
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            Destroy(this.gameObject);
        }
	}
	
    public void playSound(string soundName)
    {
        // Every entry whose name matches is played, and an unknown name plays nothing.
        for(int i = 0; i < this._gameSounds.Length; i++)
        {
            if (soundName == this._gameSounds[i]._IDName)
            {
                this.GetComponent<AudioSource>().PlayOneShot(this._gameSounds[i]._audio);
            }
        }
    }
}
