/*
 * A HUD sprite button. While active, it raycasts each frame through touches on Android or the
 * mouse elsewhere, and when it hits its own collider it shows the pressed sprite, shrinks with
 * iTween and raises TouchDown_Click_Event; on release it restores scale and sprite and raises
 * TouchUp_Click_Event. Start forces landscape, finds the HUD camera when none is assigned and
 * adjusts scale and x position for the screen aspect, then records the result as the rest scale.
 * When disabled, the button still tracks presses but shows no visuals; on Android it also raises
 * no events, while elsewhere TouchUp still fires.
 */
using UnityEngine;

public class DialogButton : MonoBehaviour {
	public Sprite texture1;
	public Sprite texture2;
	/// <summary>
	/// Set when a press lands on this button and cleared on release; release visuals and events
	/// happen only while it is set.
	/// </summary>
	private bool isTouchDown;
	public bool hasTexture;
	/// <summary>
	/// When false, Update does nothing at all; this flag is separate from the game object's own
	/// active state.
	/// </summary>
	private bool isActive=true;
	private bool disabled;
	private SpriteRenderer render;
	public Camera cam;	
	
	/// <summary>
	/// The transform pressed in the current mouse press; the mouse hold and release handling runs
	/// only while it is set.
	/// </summary>
	private Transform selected;
	/// <summary>
	/// Rest scale captured in Start. A press tweens to this minus offsetX and offsetY; with a scale
	/// of 1 and the default offsets, the pressed scale is 0.5.
	/// </summary>
	private float px;
	private float py;
	public float offsetX = 0.5f;
	public float offsetY = 0.5f;
	
	public int Tagging;
	public bool MultiresPosition = true;
	public bool MultiresScale = true;
	/// <summary>
	/// Reference resolution for makeMultiresolution; on a 960x640 screen the adjustment factor is
	/// exactly 1.
	/// </summary>
	public int DefaultScreenHeight = 640;
	public int DefaultScreenWidth = 960;
	
	
	public event System.Action<GameObject> TouchDown_Click_Event;
    public event System.Action<GameObject> TouchUp_Click_Event;
	// Use this for initialization
	void Start () {
        Screen.orientation = ScreenOrientation.Landscape;
		
        if (cam == null) {
			
            cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		
        }
    
			
        if (MultiresScale && MultiresPosition)
        {
            makeMultiresolution(true, true);
        }
        else if (MultiresPosition)
        {
            makeMultiresolution(false, true);
        }
        else if (MultiresScale)
        {
            makeMultiresolution(true, false);
        }
        // Read after makeMultiresolution, so the aspect-adjusted scale becomes the rest size.
        px = transform.localScale.x;
        py = transform.localScale.y;
        render = gameObject.GetComponent<SpriteRenderer>();
    }
    /// <summary>
    /// Toggles only the isActive flag; the game object stays active.
    /// </summary>
    public void SetActive(bool s) {
        this.isActive = s;
    }
    public bool GetActive() {
        return isActive;
    }
    public void SetDisable(bool s) {
        this.disabled = s;
    }

    public bool isDisabled() {
        return disabled;
    }
    public void Normal(){
        if (hasTexture)
        {
            render.sprite = texture1;
        }

    }
    public void Selected(){
        if (hasTexture)
        {
            render.sprite = texture2;
        }
    }

	
	// Update is called once per frame
	void Update () 
    {
        if (isActive)
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // On Android every touch is checked separately, and a press also needs the collider
            // tagged Button, which the mouse path does not require.
            if (Application.platform == RuntimePlatform.Android) {
                for (int i = 0; i < Input.touchCount; i++) {
                    Touch touch = Input.GetTouch(i);
                    ray = cam.ScreenPointToRay(touch.position);
                    if (touch.phase == TouchPhase.Began) {
                        if (Physics.Raycast(ray, out hit, 100) && hit.collider.tag == "Button" && hit.collider.transform == transform) {
                            selected = transform;
                            isTouchDown = true;
                            if (!disabled) {
                                if (hasTexture)
                                {
                                    render.sprite = texture2;
                                }
                                iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                                if (TouchDown_Click_Event != null)
                                    TouchDown_Click_Event(transform.gameObject);
                            }
                        }
                    }
                    else if (touch.phase == TouchPhase.Ended) {
                        // Any touch that ends releases the button, not only the finger that
                        // pressed it.
                        if (isTouchDown) {
                            isTouchDown = false;
                            if (!disabled) {
                                iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                                if (hasTexture) {
                                    render.sprite = texture1;
                                }
                                if (TouchUp_Click_Event != null)
                                    TouchUp_Click_Event(transform.gameObject);
                            }
                        }
                        selected = null;
                    }
                }
            }
            else {


                if (Input.GetMouseButtonDown(0)) {

                    if (Physics.Raycast(ray, out hit, 100) && hit.collider.transform == transform) {
                        selected = transform;
                        isTouchDown = true;
                        if (!disabled) {
                            if (hasTexture) {
                                render.sprite = texture2;
                             }
                                iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                            if (TouchDown_Click_Event != null)
                                TouchDown_Click_Event(transform.gameObject);
                        }
                    }
                }
                // While the mouse is held over the pressed button, the pressed look is reapplied
                // each frame; moving off it leaves the last tween in place.
                if (Input.GetMouseButton(0) && selected && (!disabled)) {
                    if (Physics.Raycast(ray, out hit, 100) && selected == hit.collider.transform) {
                        if (isTouchDown) {
                            if (hasTexture)
                            {
                                render.sprite = texture2;
                            }
                            iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                        }
                        else {
                            iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                        }
                    }
                }
                else if (Input.GetMouseButtonUp(0) && selected) {
                    
                    // Unlike the Android path, TouchUp_Click_Event fires here even when the button
                    // is disabled.
                    if (isTouchDown) {
                        isTouchDown = false;
                        
                        if (!disabled) {
                            iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                            if (hasTexture)
                            {
                                render.sprite = texture1;
                            }
                        }
                        if (TouchUp_Click_Event != null)
                            TouchUp_Click_Event(transform.gameObject);
                    }
                  
                    if (Physics.Raycast(ray, out hit, 100) && TouchDown_Click_Event != null && selected == hit.collider.transform) {
                    }
                    selected = null;
                }
            }
        }
	}
	
    /// <summary>
    /// Builds a GUI-space rectangle centred on the button; y is flipped with Screen.height because
    /// GUI coordinates start at the top, and offsets and sizes go through Utils.getX and getY.
    /// </summary>
    Rect createRect () {
        return new Rect(cam.WorldToScreenPoint(transform.position).x - Utils.getX(render.sprite.rect.width) / 2, Screen.height -
		cam.WorldToScreenPoint(transform.position).y - Utils.getY(render.sprite.rect.height) / 2, Utils.getX(render.sprite.textureRect.width),
		Utils.getY(render.sprite.textureRect.height));
	}
	
	
	/// <summary>
	/// Multiplies x scale and x position by (640/960) x (screen width / screen height); y and z are
	/// untouched, and the parameters shadow the fields of the same names.
	/// </summary>
	public void makeMultiresolution(bool MultiresScale, bool MultiresPosition)
	{
		//multiresolution part
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		float scaleIntial = transform.localScale.x;	
		float scaleIntial_y = transform.localScale.y;	
		// Example: a scale of 1.2 on a 1280x720 screen gives 1.2 x 640 / 960 = 0.8, then 0.8 x
		// 1280 / 720 ≈ 1.422.
		float scaleRequired=(scaleIntial*DefaultScreenHeight/DefaultScreenWidth)*screenWidth/screenHeight;
		if(MultiresScale)
			transform.localScale = new Vector3(scaleRequired,transform.localScale.y,transform.localScale.z);
		
		if(MultiresPosition)
		{
			//multiresolution just for the position
			float positionRequired = (transform.localPosition.x*DefaultScreenHeight/DefaultScreenWidth)*screenWidth/screenHeight;
			//multiresolution just for the position
			transform.localPosition = new Vector3(positionRequired,transform.localPosition.y,transform.localPosition.z);	
		}
		//multiresolution part
	}
}
