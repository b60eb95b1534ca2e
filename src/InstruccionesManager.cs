using UnityEngine;

/// <summary>
/// Steps through a list of instruction objects, showing one at a time. On the last step it logs
/// completion, turns its own BotonObject into a Jugar button and triggers it.
/// </summary>
public class InstruccionesManager : MonoBehaviour {
    public GameObject[] _stepInstructions;
    private int _actualInstruction = 0;
    public GoogleAnalyticsV3 googleAnalytics;

    void Awake()
    {
        this._stepInstructions[0].SetActive(true);
        googleAnalytics.DispatchHits();
        googleAnalytics.LogScreen(new AppViewHitBuilder()
            .SetScreenName("Instructions"));
    }

    //Al terminar el tuto, preparamos el botton para pasar a la escena de Jugar
    public void hasBeenClicked()
    {
        // With three steps, clicks move the index from 0 to 1 and from 1 to 2; the next click, at
        // index 2, starts play instead.
        if (this._actualInstruction >= this._stepInstructions.Length - 1)
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Instructions")
                .SetEventAction("Complete Instructions")
                .SetEventLabel("Ready to Play")
                .SetEventValue(1));
            this.GetComponent<BotonObject>().menuBtnType = BotonObject.botonType.Jugar;
            this.GetComponent<BotonObject>().hasBeenClicked();
        }
        else
        {
            this._stepInstructions[_actualInstruction].SetActive(false);
            this._actualInstruction += 1;
            this._stepInstructions[_actualInstruction].SetActive(true);
        }
    }
}
