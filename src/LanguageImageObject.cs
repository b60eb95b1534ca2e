/*
 * Holds one scene object with a Spanish and an English sprite. On changeLanguage it activates the
 * object and shows the sprite for the given code.
 */
using UnityEngine;

[System.Serializable]
public class LanguageImageObject {

    public string _IDName;
    public GameObject _MainObj;

    public Sprite _ImgESP;
    public Sprite _ImgENG;
    
    [HideInInspector]
    public string _ActualLanguage;

    private string _strEng = "ENG";
    private string _strEsp = "ESP";
    
    public void changeLanguage(string language)
    {
        _ActualLanguage = language;

        if (_MainObj != null)
        {
            if (!_MainObj.activeInHierarchy)
            {
                _MainObj.SetActive(true);
            }
           
            // Only ENG and ESP change the sprite; any other code is stored but leaves the current
            // sprite in place.
            if(_ActualLanguage == _strEng)
            {
                _MainObj.GetComponent<SpriteRenderer>().sprite = _ImgENG;
            }
            else if(_ActualLanguage == _strEsp)
            {
                _MainObj.GetComponent<SpriteRenderer>().sprite = _ImgESP;
            }
            
        }
    }
}
