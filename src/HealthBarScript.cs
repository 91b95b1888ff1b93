/*
 * Drains health toward game over and draws it as a green bar. A coroutine started in Start lowers
 * health by DecreaseRate every 0.1 seconds unless the pause object is active or the player is
 * refilling energy; a result below zero clamps to 0 and calls GameOver(false). IncreaseHealth adds
 * health, capped at the full 240, and plays the bar's animation. Both paths then call
 * UpdateHealth, which rescales the child bar and shifts this object along x to match.
 */
using UnityEngine;
using System.Collections;

public class HealthBarScript : MonoBehaviour {
    float TotalHealth;
    public float CurrentHealth { get; private set; }
    public float DecreaseRate = 0.3f;

    float healthPercent;
    double BarLength;
    double Bar_StartLength = 0.005974398;
    double toIncrementSize;
    double Bar_CurrentLength;
    double BarLength2;

    public double GreenbarObj_Length;
    double GreenbarObj_CurrentPos;
    double GreenBarObj_NewPos_x;
    double GreenBarObj_OriginalPos_x;
    public GameObject PauseObj;
    private ClickListeners player_clickListener;

    bool GameOverCalled_bool;

    Transform Greenbar_transform;
    Transform GreenbarObj_transform;
    Animation HealthBar_animation;

    void Awake()
    {
        player_clickListener = GameObject.FindGameObjectWithTag("Player").GetComponent<ClickListeners>();
        Greenbar_transform = gameObject.transform.GetChild(0);
        GreenbarObj_transform = gameObject.transform;
    }
	// Use this for initialization
	void Start () {
        
        // Full health is 240; IncreaseHealth clamps to it.
        TotalHealth = 240;
        CurrentHealth = TotalHealth;
        GreenBarObj_OriginalPos_x = GreenbarObj_transform.position.x;

        // This is the span added on top of Bar_StartLength at full health, taken from the bar's
        // scale at start and made positive.
        BarLength2 = Greenbar_transform.localScale.x - Bar_StartLength;
        if (BarLength2 < 0)
        {
            BarLength2 *= -1;
        }

        StartCoroutine(ReduceHealth(0.1f, DecreaseRate));


        
	}

    IEnumerator ReduceHealth(float delayBetweenDecrement, float value)
    {
        while (true)
        {
            // The check runs before the wait, so a pause that starts during the wait still costs
            // one decrement; while paused or refilling, each pass only waits one frame.
            if (!PauseObj.activeSelf && !player_clickListener.refillingEnergy)
            {
                yield return new WaitForSeconds(delayBetweenDecrement);
                DecreaseHealth(value);
            }
            yield return null;
        }
    }

    void DecreaseHealth(float value)
    {
        float newValue = CurrentHealth-value;
        if (newValue >= 0)
        {
            CurrentHealth = newValue;
        }
        else
        {
            CurrentHealth = 0;
            player_clickListener.GameOver(false);
        }
        UpdateHealth();
    }

    public void IncreaseHealth(float value)
    {
        float newValue = CurrentHealth+value;
        if (newValue <= TotalHealth)
        {
            CurrentHealth = newValue;
        }
        else
        {
            CurrentHealth = TotalHealth;
        }
        print("Health increased  " + CurrentHealth);
        UpdateHealth();
        Greenbar_transform.animation.Play();
    }

    void UpdateHealth()
    {
        healthPercent = (CurrentHealth / TotalHealth) * 100;
        toIncrementSize = ((BarLength2 * healthPercent) / 100);
        // Example: at 120 of 240 health, healthPercent is 50, so the bar scale becomes
        // Bar_StartLength + BarLength2*0.5 and the x offset becomes GreenbarObj_Length*25/100.
        GreenBarObj_NewPos_x = ((GreenbarObj_Length * ((100 - healthPercent) * 0.5f)) / 100);


        Bar_CurrentLength = Bar_StartLength + toIncrementSize;
        Greenbar_transform.localScale = new Vector3((float)Bar_CurrentLength,
            Greenbar_transform.localScale.y,
            Greenbar_transform.localScale.z);

        GreenbarObj_transform.position = new Vector3((float)(GreenBarObj_OriginalPos_x - GreenBarObj_NewPos_x),
            GreenbarObj_transform.position.y, GreenbarObj_transform.position.z);
    }
}
