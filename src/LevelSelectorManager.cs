/*
 * Builds the level select grid from saved progress. Awake reads per-level stars from the
 * comma-separated _levelStars preference and also reads the saved _levelSelected. It unlocks every
 * level up to the higher of that value and the count of levels with any entry. It then lays out 15
 * buttons in rows of five under a new _Pag_1 object, each with its earned stars and level number.
 * changePag switches which of _Pag_1 and _Pag_2 is shown.
 */
using UnityEngine;

public class LevelSelectorManager : MonoBehaviour {

    public GameObject _activeBtn;
    public GameObject _inactiveBtn;
    public GameObject _guiNumbers;

    public GameObject _leftArrow;
    public GameObject _rightArrow;

    /// <summary>
    /// One entry per level, either - for none or a star count. At least 15 entries are needed,
    /// since each button reads its own.
    /// </summary>
    public string[] _starsLevels;
    public Sprite _starEarned;

    private int _actualLevel = 1;
    private int _totalLevels = 15;

    private int _actualRow = 1;
    private int _elementsPerPag = 15;
    private int _totalPags = 5;

    private int _actualPag = 1;

    private string _starsFormat = string.Empty;

    void Awake()
    {
        if (!PlayerPrefs.HasKey("_levelStars"))
        {
            // Fifteen - entries, one per level, so a first run unlocks only level 1.
            _starsFormat = "-,-,-,-,-,-,-,-,-,-,-,-,-,-,-";
            PlayerPrefs.SetString("_levelStars", _starsFormat);
        }
        _starsFormat = PlayerPrefs.GetString("_levelStars");
        Debug.Log(_starsFormat);
        _starsLevels = _starsFormat.Split(',');

        if (!PlayerPrefs.HasKey("_levelSelected"))
        {
            PlayerPrefs.SetInt("_levelSelected", 1);
        }

        int starsCount = 0;
        for (int i = 0; i < _starsLevels.Length; i++)
        {
            if(_starsLevels[i] != "-")
            {
                starsCount++;
                Debug.Log("Numeros - " + _starsLevels[i]);
            }
        }
        _actualLevel = PlayerPrefs.GetInt("_levelSelected");
        Debug.Log("Actual Level" + _actualLevel);

        //Necesitamos Saber si se avanzo con stars
        if(starsCount > _actualLevel)
        {
            // For example, saved level 2 with entries 3,2,1 and the rest - gives a count of 3, so
            // levels 1 to 3 are unlocked.
            _actualLevel = starsCount;
            Debug.Log("Actual Level con Estrellas" + _actualLevel);
        }

        //Creamos el Padre de la pagina y la incluimos con setParent
        GameObject _pagInstance = new GameObject();
        _pagInstance.name = "_Pag_" + _actualPag;
        _pagInstance.transform.parent = this.transform;
        _pagInstance.transform.position = this.transform.position;

        // A child named _Pag_2 must already exist under this object, or this line fails. It is
        // hidden so the new page shows first.
        this.transform.FindChild("_Pag_2").gameObject.SetActive(false);

        Vector3 posInit = this.transform.position;

        for (int i = 1; i <= _totalLevels; i++)
        {
            int boxForRow = i - 1;

            float yPosition = posInit.y;

            // Levels 1 to 5 sit on the top row with x offsets 0 to 4.8. Level 6 is above 5, so it
            // moves down 1.2 to column 0. At level 10 the row count rises, so levels 11 to 15 move
            // down 2.4.
            if(i > (5 * _actualRow))
            {
                yPosition = this.transform.position.y - (1.2f * _actualRow);
                posInit.x = this.transform.position.x;//Nucesitamos iniciar la columna correctam
                
                boxForRow = (i - ((5 * _actualRow) + 1));
                if(i % 5 == 0)
                {
                    _actualRow ++;
                }
            }

            GameObject _btnInstance;
            
            if(_actualLevel >= i)
            {
                _btnInstance = (GameObject)Instantiate(_activeBtn,
                        new Vector3(posInit.x + (1.2f * boxForRow), yPosition, posInit.z),
                        Quaternion.identity);
            }
            else
            {
                _btnInstance = (GameObject)Instantiate(_inactiveBtn,
                        new Vector3(posInit.x + (1.2f * boxForRow), yPosition, posInit.z),
                        Quaternion.identity);
                // Removed at once so a 2D raycast cannot hit a locked button.
                DestroyImmediate(_btnInstance.GetComponent<BoxCollider2D>());
            }
            _btnInstance.transform.parent = _pagInstance.transform;
            _btnInstance.name = "Level_" + i;

            int indexStaar = (i - 1);
            int starCountLevel = 0;
            if (_starsLevels[indexStaar] != "-")
            {
                // Entries other than - are parsed as integers; a value that is not a number makes
                // int.Parse throw.
                starCountLevel = int.Parse(_starsLevels[indexStaar]);
            }


            // Stars are only filled in on unlocked buttons, and the first N children of the button
            // get the earned sprite.
            if (starCountLevel > 0 && _actualLevel >= i)
            {
                if (starCountLevel == 3)
                {
                    _btnInstance.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = this._starEarned;
                    _btnInstance.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = this._starEarned;
                    _btnInstance.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = this._starEarned;
                }
                else if (starCountLevel == 2)
                {
                    _btnInstance.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = this._starEarned;
                    _btnInstance.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = this._starEarned;
                }
                else if (starCountLevel == 1)
                {
                    _btnInstance.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = this._starEarned;
                }
            }

            GameObject _guiObjectInstance = (GameObject)Instantiate(_guiNumbers,
                _btnInstance.transform.position,
                Quaternion.identity);
            _guiObjectInstance.transform.parent = _btnInstance.transform;
            _guiObjectInstance.GetComponent<GuiNumbersManager>().isPointSystem = true;
            _guiObjectInstance.GetComponent<GuiNumbersManager>().changePointsValue(i);
            _guiObjectInstance.GetComponent<GuiNumbersManager>().setInCenterOfParent();
            _guiObjectInstance.name = "lvl_" + i;

        }

        
    }

    public void changePag(string pagPress)
    {
        // Any name other than _Pag_1 shows page 2.
        if(pagPress == "_Pag_1")
        {
            this.transform.FindChild("_Pag_1").gameObject.SetActive(true);
            this.transform.FindChild("_Pag_2").gameObject.SetActive(false);
        }
        else
        {
            this.transform.FindChild("_Pag_1").gameObject.SetActive(false);
            this.transform.FindChild("_Pag_2").gameObject.SetActive(true);
        }
    }
}
