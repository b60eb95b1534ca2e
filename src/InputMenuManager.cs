/*
 * Turns a left mouse press into a single 2D raycast from Camera.main and acts on what it hits. An
 * object tagged MENUBTN that carries a BotonObject is clicked and, when an analytics object is
 * set, logged. An object tagged _LANGUAGETYPE passes a language code to the LanguageManager on its
 * parent.
 */
using UnityEngine;

public class InputMenuManager : MonoBehaviour {

    
    Ray ray;
    RaycastHit2D hit;
    public Camera mainCamera;
    public GoogleAnalyticsV3 googleAnalytics;
    /// <summary>
    /// Starts true. Update sets it false before calling clickTrigger, which only runs while it is
    /// false and then sets it back, so each press gives one raycast.
    /// </summary>
    bool oneClick = true;

    public void clickTrigger()
    {
        if (!oneClick)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            hit = Physics2D.Raycast(ray.origin, ray.direction);
            if (hit && hit.collider)
            {
                Debug.Log(hit.collider.tag);
                if (hit.collider.GetComponent<BotonObject>() != null && hit.collider.tag == "MENUBTN")
                {
                    hit.collider.GetComponent<BotonObject>().hasBeenClicked();
                    if(googleAnalytics != null)
                        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Clicks")
                        .SetEventAction("BUTTONS")
                        .SetEventLabel(hit.collider.name)
                        .SetEventValue(1));
                }
                if (hit.collider.tag == "_LANGUAGETYPE")
                {
                    
                    string language = hit.collider.name;
                    // Keeps the last three characters of the object name, so a name ending in ESP
                    // passes ESP.
                    language = language.Substring(language.Length - 3, 3);
                    hit.collider.transform.parent.GetComponent<LanguageManager>().detectLanguage(language);
                    
                }
            }
            oneClick = true;
        }
    }

    void Update()
    {
        Debug.DrawRay(ray.origin, ray.direction * 10, Color.cyan);
        if (oneClick && Input.GetMouseButtonDown(0))
        {
            oneClick = false;
            this.clickTrigger();
        }
    }



}
