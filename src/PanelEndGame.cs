using UnityEngine;

/// <summary>
/// Fills the end-of-game panel: the points total, the score label and title sprites in the saved
/// language, and up to three star objects for the number of stars earned.
/// </summary>
public class PanelEndGame : MonoBehaviour {
	public GuiNumbersManager _pointsTotal;
	public GameObject _title;
	public Sprite[] _titleSprites_ESP;
	public Sprite[] _titleSprites_ENG;
	public GameObject _totalScore;
	public Sprite _totalScore_ESP;
	public Sprite _totalScore_ENG;
    /// <summary>
    /// Activated in order, so one star shows only the first object.
    /// </summary>
    public GameObject[] _stars = new GameObject[3];

    void Awake()
    {
    }

    public void setValues(int totalStars, int points)
    {
		this._pointsTotal.changePointsValue (points);
        //words
		string language = PlayerPrefs.GetString ("_gameLanguage");
		if (language == "ENG") {
			this._totalScore.GetComponent<SpriteRenderer> ().sprite = this._totalScore_ENG;
		} 
        else if(language == "ESP"){
			this._totalScore.GetComponent<SpriteRenderer> ().sprite = this._totalScore_ESP;
		}

        //stars
        Debug.Log("EndPanel "+ totalStars);
        // Star counts above 3 take the three-star branch, so the title index is 0, 1 or 2 for 1,
        // 2, or 3 and more stars.
        if(totalStars > 0)
        {
            // The panel's second child is shown whenever at least one star is earned.
            this.transform.GetChild(1).gameObject.SetActive(true);
            if (totalStars == 1)
            {
				if (language == "ENG") {
					this._title.GetComponent<SpriteRenderer> ().sprite = this._titleSprites_ENG[0];
				} 
                else if(language == "ESP"){
					this._title.GetComponent<SpriteRenderer> ().sprite = this._titleSprites_ESP [0];
				}
				this._stars [0].SetActive (true);
            }
            else if (totalStars == 2)
            {
				if (language == "ENG") {
					this._title.GetComponent<SpriteRenderer> ().sprite = this._titleSprites_ENG[1];
				} 
                else if(language == "ESP"){
					this._title.GetComponent<SpriteRenderer> ().sprite = this._titleSprites_ESP [1];
				}
				this._stars [0].SetActive (true);
				this._stars [1].SetActive (true);
            }
            else
            {
				if (language == "ENG") {
					this._title.GetComponent<SpriteRenderer> ().sprite = this._titleSprites_ENG[2];
				} 
                else if(language == "ESP"){
					this._title.GetComponent<SpriteRenderer> ().sprite = this._titleSprites_ESP [2];
				}
                this._stars[0].SetActive(true);
				this._stars [1].SetActive (true);
				this._stars [2].SetActive (true);
            }
        }
        else
        {
			// With no stars the title uses the same first sprite as one star.
			if (language == "ENG") {
				this._title.GetComponent<SpriteRenderer> ().sprite = this._titleSprites_ENG[0];
			} 
            else if(language == "ESP"){
				this._title.GetComponent<SpriteRenderer> ().sprite = this._titleSprites_ESP [0];
			}
            this.transform.GetChild(1).gameObject.SetActive(false) ;
        }
    }
	
}
