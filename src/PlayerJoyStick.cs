using UnityEngine;

/// <summary>
/// The on-screen joystick, read from the touches (Android); PlayerJoyStickMouse reads the mouse. Both sit
/// on the first child of Controls and the scene enables the one for its platform. A press that begins on
/// the stick drives the player while it is held: pointing up moves the horse forward, walking, trotting
/// or running by the distance from the stick's centre; pointing sideways turns it.
/// </summary>
public class PlayerJoyStick : MonoBehaviour {
    // Distances in pixels from the stick's centre where the trot and the run begin.
    public float trotDistance = 50f;
    public float runDistance = 100f;
    public float walkSpeed = 4f;
    public float trotSpeed = 8f;
    public float runSpeed = 14f;
    // Degrees per second for each pixel the pointer is off centre sideways.
    public float turnSpeed = 1f;
    // Tiredness gained per second of running, and lost per second otherwise.
    public float tiringRate = 8f;
    public float restingRate = 4f;
    public bool IsTired { get; private set; }

    private Camera cam;
    private Transform player;
    private ClickListeners clickListener;
    private AudioScript mAudioScript;
    private TirednessBar tirednessBar;
    private float tiredness;
    private int fingerId = -1;

    void Start () {
        cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
        player = GameObject.FindGameObjectWithTag("Player").transform;
        clickListener = player.GetComponent<ClickListeners>();
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        tirednessBar = GameObject.Find("TirednessBar").GetComponent<TirednessBar>();
    }

    protected virtual int PointerCount () {
        return Input.touchCount;
    }

    protected virtual Touch GetPointer (int index) {
        return Input.GetTouch(index);
    }

    void Update () {
        bool running = false;
        for (int i = 0; i < PointerCount(); i++) {
            Touch touch = GetPointer(i);
            RaycastHit hit;
            // Only a press that begins on the stick takes it, as DialogButton takes its own presses.
            if (touch.phase == TouchPhase.Began && Physics.Raycast(cam.ScreenPointToRay(touch.position), out hit, 100) && hit.collider.transform == transform)
                fingerId = touch.fingerId;
            if (touch.fingerId != fingerId)
                continue;
            if (touch.phase == TouchPhase.Ended) {
                fingerId = -1;
                StaticVariables.isHorseMoving = false;
                mAudioScript.stopWalkingSound();
                if (CanPlayClip())
                    player.animation.Play("horse_Idle");
            }
            else if (!clickListener.refillingEnergy && !StaticVariables.game_Pause && !clickListener.Gameover_bool) {
                Vector3 pointer = touch.position;
                running = Drive(pointer - cam.WorldToScreenPoint(transform.position));
            }
        }
        tiredness = Mathf.Clamp(tiredness + (running ? tiringRate : -restingRate) * Time.deltaTime, 0, tirednessBar.TotalHealth);
        // Once full, the horse stays tired until it has rested back to half.
        if (tiredness >= tirednessBar.TotalHealth)
            IsTired = true;
        else if (tiredness <= tirednessBar.TotalHealth / 2)
            IsTired = false;
        if (IsTired)
            mAudioScript.playMusic((int)AudioFiles.TIRED_MUSIC);
        tirednessBar.SetTiredness(tiredness);
    }

    /// <summary>
    /// Turns the player by the sideways offset and, while the offset points up, moves it forward at the
    /// gait its distance picks; a tired horse trots instead of running. Returns whether it runs.
    /// </summary>
    bool Drive (Vector3 offset) {
        player.eulerAngles = new Vector3(0, player.eulerAngles.y + offset.x * turnSpeed * Time.deltaTime, 0);
        StaticVariables.isHorseMoving = offset.y > 0;
        if (offset.y <= 0)
            return false;
        float distance = offset.magnitude;
        if (distance < trotDistance) {
            Move(walkSpeed, "horse_walk", AudioFiles.WALK_MUSIC);
        } else if (distance < runDistance || IsTired) {
            Move(trotSpeed, "horse_trot", AudioFiles.TROT_MUSIC);
        } else {
            Move(runSpeed, "horse_run", AudioFiles.RUN_MUSIC);
            return true;
        }
        return false;
    }

    void Move (float speed, string clip, AudioFiles sound) {
        player.Translate(Vector3.forward * speed * Time.deltaTime);
        if (CanPlayClip())
            player.animation.Play(clip);
        mAudioScript.playMusic((int)sound);
    }

    // A jump, a rear-up or the meal keeps its clip until it ends.
    bool CanPlayClip () {
        return !StaticVariables.isHorseAnimatingJumporRearUp && !StaticVariables.isStandAnimRunning && !clickListener.refillingEnergy;
    }
}
