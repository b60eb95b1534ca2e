/*
 * Pairs a name with the clip that SoundManager plays for it.
 */
using UnityEngine;

[System.Serializable]
public class SoundObject {

    public string _IDName;
    public AudioClip _audio;
}
