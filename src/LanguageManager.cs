/*
 * Loads the saved language from PlayerPrefs, or saves ENG on first run, and applies it.
 * detectLanguage maps a code to lanType. changeLanguage saves the code again, logs the change to
 * analytics and pushes it to every LanguageImageObject in the list.
 */
using UnityEngine;

public class LanguageManager : MonoBehaviour {

    
    public enum languageType
    {
        ENG,
        ESP
    }
    
    public languageType lanType;

    public LanguageImageObject[] _allLanguageObjs;
    
    private string _defaultLanguage = "ENG";
    private string _LanguageSelected;
    public GoogleAnalyticsV3 googleAnalytics;



    void Awake()
    {
        // On first run the default is saved at once, so later readers of _gameLanguage find ENG.
        if (!PlayerPrefs.HasKey("_gameLanguage"))
        {
            PlayerPrefs.SetString("_gameLanguage", _defaultLanguage);
            _LanguageSelected = _defaultLanguage;
            lanType = languageType.ENG;
        }
        else
        {
            _LanguageSelected = PlayerPrefs.GetString("_gameLanguage");
        }
        detectLanguage(_LanguageSelected);
    }

    public void detectLanguage(string language)
    {


        // Unknown codes are still stored in _LanguageSelected but leave lanType as it was.
        // A saved language arrives already in _LanguageSelected, so lanType is checked too.
        if (_LanguageSelected != language || lanType.ToString() != language)
        {
            if (language == "ESP")
            {
                lanType = languageType.ESP;
                
            }
            if (language == "ENG")
            {
                lanType = languageType.ENG;
                
            }
            _LanguageSelected = language;
        }
        // Runs even when the language is unchanged, so each call re-saves it, logs an analytics
        // event and refreshes every image.
        changeLanguage();
    }

    public void changeLanguage()
    {
        PlayerPrefs.SetString("_gameLanguage", _LanguageSelected);
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Language")
                       .SetEventAction("Change Language")
                       .SetEventLabel("Language_" + _LanguageSelected)
                       .SetEventValue(1));
        // Each object gets the raw code, so an unknown code reaches them too and leaves their
        // sprites unchanged.
        for (int i = 0; i < _allLanguageObjs.Length; i++)
        {
            _allLanguageObjs[i].changeLanguage(_LanguageSelected);

        }
    }

    void Update()
    {
        
    }

}
