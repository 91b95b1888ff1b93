/*
 * Shows tiredness as a shrinking bar. SetTiredness clamps the value to 0..TotalHealth and turns it
 * into remaining health. UpdateHealth then scales the first child along x and moves this object
 * left, so the bar shortens from one side. Start must run before SetTiredness, because Start
 * captures the original x position and the scalable width.
 */
using UnityEngine;

public class TirednessBar : MonoBehaviour 
{
	public float TotalHealth = 32;
	double Bar_StartLength = 0.005974398;
	private float CurrentHealth;
	private float healthPercent;
	private double BarLength;
	private double BarLength2;
	private double toIncrementSize;
	double Bar_CurrentLength;
	public double GreenbarObj_Length;
	double GreenbarObj_CurrentPos;
	double GreenBarObj_NewPos_x;
	double GreenBarObj_OriginalPos_x;
	ClickListeners player_clickListener;
	bool GameOverCalled_bool = false;
	public GameObject PauseObj;
	private Transform Greenbar_transform;
	private Transform GreenbarObj_transform;
	private Animation HealthBar_animation;
	
	void Awake ()
	{
		player_clickListener = GameObject.FindGameObjectWithTag("Player").GetComponent<ClickListeners>();
		Greenbar_transform = transform.GetChild(0);
		GreenbarObj_transform = transform;
	}
	
	// Use this for initialization
	void Start () 
	{
		CurrentHealth = TotalHealth;
		GreenBarObj_OriginalPos_x = GreenbarObj_transform.position.x;
		// The width range is kept positive, so higher health always gives a wider bar.
		BarLength2 = Greenbar_transform.localScale.x - Bar_StartLength;
		if(BarLength2<0)
			BarLength2 *= -1;
	}
	
	public void SetTiredness (float value)
	{
		if(value>= TotalHealth)
		{
			CurrentHealth = InvertValue(TotalHealth);
		}
		else if(value<=0)
		{
			CurrentHealth = InvertValue(0);
		}
		else
		{
			CurrentHealth = InvertValue(value);
		}
		UpdateHealth();
	}
	
	float InvertValue(float TirednessValue)
	{
		float value = TotalHealth- TirednessValue;
		return value;
	}
	
	void UpdateHealth()
	{
		healthPercent = (CurrentHealth / TotalHealth) * 100;
		toIncrementSize = (BarLength2 * healthPercent) / 100;
		// Example with TotalHealth 32 and tiredness 8: the remaining health of 24 is 75 percent.
		// The child's x scale becomes Bar_StartLength plus 0.75 of the range, and the object moves
		// left by 12.5 percent of GreenbarObj_Length, which is half of the 25 percent lost.
		GreenBarObj_NewPos_x = (GreenbarObj_Length * ((100 - healthPercent)*0.5f))/100;
		Bar_CurrentLength = Bar_StartLength + toIncrementSize;
		Greenbar_transform.localScale = new Vector3((float)Bar_CurrentLength, Greenbar_transform.localScale.y, Greenbar_transform.localScale.z);
		GreenbarObj_transform.position = new Vector3((float)(GreenBarObj_OriginalPos_x - GreenBarObj_NewPos_x), GreenbarObj_transform.position.y, GreenbarObj_transform.position.z);
	}
}
