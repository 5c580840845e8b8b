/*
 * Moves a character in a plane held at startPosition's z, steering it with the value f.v and the
 * Crouch, Jump and Next buttons, and picks its animation clips and sounds. Update runs a chain of
 * checks that can return early, in a fixed order: water contact, replay, pre-start, failed, win,
 * no lives, deep water, not controllable, drop and restart. Only when none of them returns does it
 * set facing and speed, apply gravity and jumping, move the body through move(), which shifts
 * transform.position directly, and test the ground again with downward raycasts against layer 16.
 * LateUpdate then adds the motion of the platform last stood on, or pins the body while it is
 * dropping. Every move() call shifts leap's transform by the same amount, and while control is off
 * the character copies leap's pose instead; flags such as isControllable, isRestart, isDrop, tan
 * and restart_time carry this state between methods and frames.
 */
using UnityEngine;
using System.Collections;
using System.Diagnostics;
[RequireComponent(typeof(CharacterController))]
[RequireComponent(typeof(AudioSource))]
public class ThirdPersonController : MonoBehaviour
{
    /// <summary>
    /// While true, Update only settles the body onto the ground and plays the victory clips; Awake
    /// and restart clear it.
    /// </summary>
    public bool win;
    public AnimationClip idleAnimation;
    public AnimationClip walkAnimation;
    public AnimationClip runAnimation;
    public AnimationClip jumpPoseAnimation;
    public AnimationClip jumpLandedPoseAnimation;
    public AnimationClip jumpStandPoseAnimation;
    public AnimationClip runJumpPoseAnimation;
    public AnimationClip runJumpLandedPoseAnimation;

    public AnimationClip runJumpStandPoseAnimation;

    /// <summary>
    /// Assigned only in gameStart, so gameStart must run before any path that plays a sound.
    /// </summary>
    private AudioManager audio;//音频管理
    public AnimationClip crouchAnimation;
    public AnimationClip crouchedAnimation;
    public AnimationClip crouchedMovingAnimation;
    public AnimationClip ariseAnimation;
    public AnimationClip ariseAnimation2;
    public AnimationClip backAnimation;
    public AnimationClip runStopAnimation;
    public AnimationClip grovelAnimation;
    public SmoothFollow ccc;
    public AnimationClip grovelAriseAnimation;
    public Transform head;
    public Transform body;

   
    /// <summary>
    /// Awake sets this to null when a required clip is missing, and the clip-selection block in
    /// Update runs only while it is non-null.
    /// </summary>
    private Animation _animation;
    public GameObject platform;
    /// <summary>
    /// Taken from a conveyor or moving platform in LateUpdate, or at jump take-off in ApplyJumping,
    /// and applied each frame through move().
    /// </summary>
    public Vector3 platformSpeed;	//平台移动速度
    /// <summary>
    /// While true, Update and LateUpdate hold the body at the platform's edge instead of running
    /// normal movement, and IsGrounded reports ground.
    /// </summary>
    public bool isDrop;
    /// <summary>
    /// The PlatForm found under the character, looked up either on the hit object or on its parent.
    /// </summary>
    public PlatForm lastplatform;
    public Transform checkpoint;
    public GameController gamecontroller;
    public Transform player;
    /// <summary>
    /// While true, trigger on the non-low path leaves control on; gameStart, restart and Relive all
    /// clear it.
    /// </summary>
    public bool whosyourdaddy;

    /// <summary>
    /// UpdateSmoothedMovementDirection picks the state each frame, except Jumping, which DidJump
    /// sets and which lasts until the grounded branch picks a new state.
    /// </summary>
    private enum CharacterState 
    {
        Idle = 0,
        Walking = 1,
        Trotting = 2,
        Running = 3,
        Jumping = 4,
        Crouching = 5,
        Backing = 6
    }

    private CharacterState _characterState;
  
    public bool canSliding;

    // Does this script currently respond to input?
    public bool isControllable = true;
    	
	private float walkMaxAnimationSpeed = 0.75f;
	private float trotMaxAnimationSpeed = 1.0f;
	private float runMaxAnimationSpeed = 1.0f;
	/// <summary>
	/// Awake overwrites both jump speeds, so a jump pose clip lasts exactly as long as the rise to
	/// the apex.
	/// </summary>
	private float jumpAnimationSpeed = 0.2f;
	private float runJumpAnimationSpeed = 1f;

    public float slidingRotation = 70f;
	public float walkbackSpeed = 2.0f;
	public float walkSpeed = 2.0f;
	public float trotSpeed = 2.0f;
	public float runSpeed = 4.0f;
	
	private float inAirControlAcceleration = 2.0f;
	
	public float jumpHeight = 2f;
	
	
	public float sensitivity = 0.3f;
  
	public float gravity = 20.0f;
	private float speedSmoothing = 100.0f;
	private float rotateSpeed = 500.0f;
    /// <summary>
    /// Seconds of steady walking before the state changes from Walking to Trotting.
    /// </summary>
    private float trotAfterSeconds = 3.0f;

    private bool canJump = true; //角色是否能够跳跃

    //跳跃的参数变量
    private float jumpRepeatTime = 0.05f;
    /// <summary>
    /// A Jump press stays valid for 0.15 s, so a press made just before landing still starts a jump
    /// once CanJump holds.
    /// </summary>
    private float jumpTimeout = 0.15f;
    private float groundedTimeout = 0.25f;
    

    private float lockCameraTimer = 0.0f;
    private float verticalSpeed = 0.0f;
    public float moveSpeed = 0.0f;

    // The last collision flags returned from controller.Move
    private CollisionFlags collisionFlags;
		
	// We will keep track of the character's current velocity,
    private Vector3 moveDirection = Vector3.zero;
	//use this for checking if we are going forward, backwards or sideways
	public bool movingBack;
	bool isMoving = false;
	float walkTimeStart = 0.0f;
	/// <summary>
	/// -10 means no pending press; DidJump writes -10 back after consuming a press.
	/// </summary>
	float lastJumpButtonTime = -10.0f;
	float lastJumpTime = -1.0f;

    public bool isRestart;  //这个为true 代表chara处于复活状态
    public bool isCrouching;

    float lastJumpStartHeight = 0.0f;
	public float inAirVelocity = 1f;
	float lastGroundedTime = 0.0f;
    public CarController2 leap;
    public Transform startPosition;
    public FingerListenner f;
	
	// Jump specific jump
	bool jumping = false;
	bool jumpingReachedApex = false;

    /// <summary>
    /// Points along -x, so a positive input moves the character toward -x, and the clamp in Update
    /// stops +x travel at startPosition's x.
    /// </summary>
    private Vector3 forward = new Vector3(-1, 0, 0);
     bool inputjump;
     public float animation_time;
     float run_time;
     public bool start;
     public float jump_time;
     /// <summary>
     /// Read after landing to choose between the standing and running jump-stand clips.
     /// </summary>
     int jump_status; //奔跑跳跃为1 普通跳跃为0
    Vector3 platform_normal;
    public bool grounded;
    float jump_cost_time;
    bool crouchButtonDown;

    public float offset;
    public CameraPoint cp;

    public TrailRenderer trail;
    //死亡后返回一段时间
    public bool failed;
    /// <summary>
    /// int.MaxValue is a marker for waiting for a key press after control was lost; any other value
    /// is the time the arise began.
    /// </summary>
    public float restart_time;
    /// <summary>
    /// Each bounce adds 0.2 s of spin at 30 / 0.2 = 150 degrees per second, which is 30 degrees per
    /// bounce.
    /// </summary>
    float tan_time=0.2f;
    /// <summary>
    /// The rotation a bounce sequence ends at, either fow or (tan*30, -90, 0).
    /// </summary>
    public Vector3 target_transform=Vector3.zero;
    float crouch_time;
    /// <summary>
    /// The rest rotation used whenever the character is reset or lands upright.
    /// </summary>
    Vector3 fow = new Vector3(0, -90, 0);
    float y;
    /// <summary>
    /// Set to zero at the top of each Update, so move() can limit the total x shift within one
    /// frame.
    /// </summary>
    float frameMoveX;
    float frameMoveY;
    public bool splash;//掉到水里触发水花效果
    /// <summary>
    /// Seconds of bounce spin still to apply; OnControllerColliderHit adds to it and Update counts
    /// it down.
    /// </summary>
    float count;
    bool fly;
    float splash_time;
    /// <summary>
    /// Number of bounces in the current chain; a bounce with tan above 2, a landing on a platform,
    /// or a reset ends the chain.
    /// </summary>
    public int tan;
    float winTime;//一次关卡里不播放第一个动作
    float groundGap;

    public void Awake()
    {
        //在从主菜单进入后游戏无法动弹的bug
       gamecontroller = GameController.instance;
        
        // The trail exists only outside low mode; it is found and hidden here.
        if (!gamecontroller.low)
        {
            trail = GetComponentInChildren<TrailRenderer>();
            trail.gameObject.active = false;
        }
        platform_normal = Vector3.zero;
        jump_status = 0;
        isDrop = false;
        start = false;
        win = false;
        animation_time = 0;
        run_time = 0;
        jump_time = 0;
        isRestart = false;
        isCrouching = false;
    
        // Starts with a valid facing, so that speed times direction gives motion even before any
        // input.
        moveDirection = transform.TransformDirection(Vector3.forward);
        isControllable = true;
        _animation = GetComponent<Animation>();

        // Time to rise to the apex under constant gravity; with jumpHeight 2 and gravity 20 that
        // is sqrt(0.2), about 0.447 s.
        jump_cost_time = Mathf.Sqrt(2f * jumpHeight / gravity);

        // A 1 s pose clip would play at about 2.24x, so it ends as the apex is reached.
        jumpAnimationSpeed = jumpPoseAnimation.length / jump_cost_time;
        runJumpAnimationSpeed= runJumpPoseAnimation.length / jump_cost_time;
     
        // f comes from a component on the game controller, and Update and the bounce handler read
        // its fields each frame.
        f = gamecontroller.GetComponent<FingerListenner>();
        if (!_animation)
        {
            UnityEngine.Debug.Log("The character you would like to control doesn't have animations. Moving her might look weird.");
        }
		// Each missing required clip sets _animation to null, which only turns off the
		// clip-selection block in Update.
		if (idleAnimation==null)
		{
			_animation = null;
			UnityEngine.Debug.Log("No idle animation found. Turning off animations.");
		}
		if (walkAnimation==null)
		{
			_animation = null;
            UnityEngine.Debug.Log("No walk animation found. Turning off animations.");
		}
		if (runAnimation==null)
		{
			_animation = null;
			UnityEngine.Debug.Log("No run animation found. Turning off animations.");
        }
        if (crouchAnimation == null)
        {
            _animation = null;
            UnityEngine.Debug.Log("No run animation found. Turning off animations.");
        }
        if (!jumpPoseAnimation && canJump)
		{
			_animation = null;
			UnityEngine.Debug.Log("No jump animation found and the character has canJump enabled. Turning off animations.");
		}
        if (backAnimation == null)
        {
            _animation = null;
            UnityEngine.Debug.Log("No run animation found. Turning off animations.");
        }
        if (jumpLandedPoseAnimation == null)
        {
            _animation = null;
            UnityEngine.Debug.Log("No run animation found. Turning off animations.");
        }
        inputjump = false;
        // Registers the character and every descendant with the game controller's replay, when
        // there is one.
        addRelplay(transform);

    }
    public void fail()
    {
        // Update's failed branch then keeps the body on the ground and plays the win or failed
        // clip.
        failed = true;
        transform.position = startPosition.position;
    }
    public void restart()
    {
        // Puts every flag, timer and bounce counter back to its start-of-level value and shows all
        // renderers again, so the next gameStart begins clean.
        whosyourdaddy = false;
        failed = false;
        moveSpeed = 0;
        isDrop = false;
        start = false;
        winTime = 0;
        win = false;
        animation_time = 0;
        isRestart = false;
        isCrouching = false;
        isControllable = true;
        restart_time = 0;
        transform.position = startPosition.position;
        // Faces the rest direction again after any bounce spin.
        transform.eulerAngles = fow;
        EnAble(true, transform);
        _animation.Stop();
        _animation.Play(idleAnimation.name);
        isRestart = false;

        // leap is reset together with the character, with time set to float.MaxValue and its
        // collision count set to zero, as Relive also does.
        leap.copy(leap.transform, transform);
        leap.clean(leap.transform);
        leap.time = float.MaxValue;
        leap.pitfall = null;
        leap.collision = 0;
       
        platform=null;
        lastplatform = null;
        tan = 0;
        count = 0;
    }

    /// <summary>
    /// Turns the input value into a facing (moveDirection), a ground speed (moveSpeed), an air
    /// speed term (inAirVelocity) and a CharacterState. Update adds the last two and multiplies the
    /// sum by moveDirection to get motion.
    /// </summary>
    void UpdateSmoothedMovementDirection()
    {
        // 永远面朝y负方向 -90
        forward.y = 0;
        // forward has no y part, so the facing never tilts.
        forward = forward.normalized;

        // Below -0.2 counts as backing, and an absolute value above 0.1 counts as moving, so
        // values between -0.2 and -0.1 move forward-facing but slowly.
        var v = f.v;
        // Are we moving backwards or looking backwards
        if (v < -0.2f)
            movingBack = true;
        else
            movingBack = false;

        bool wasMoving = isMoving;
        // The previous value is kept so that in the air the character keeps whatever moving state
        // it had on the ground.
        isMoving = Mathf.Abs(v) > 0.1f;

        // 根据v keyboard的输入乘方向，得到朝向
        Vector3 targetDirection = v * forward;

        // Grounded controls
        if (grounded && verticalSpeed <= 0f)
        {
            // Crouching on the ground stops all horizontal motion and skips the speed logic.
            if (isCrouching)
            {
                moveSpeed = 0;
                _characterState = CharacterState.Crouching;
                inAirVelocity = 0f;
                return;
            }
            // Lock camera for short period when transitioning moving & standing still
            lockCameraTimer += Time.deltaTime;
            // Starting or stopping restarts the camera lock timer, which GetLockCameraTimer
            // exposes.
            if (isMoving != wasMoving)
                lockCameraTimer = 0.0f;

            if (targetDirection != Vector3.zero)
            {
                // We store speed and direction seperately,
                // so that when the character stands still we still have a valid forward direction
                // moveDirection is always normalized, and we only update it if there is user input.
                moveDirection = targetDirection.normalized;
            }

            // Smooth the speed based on the current target direction
            var curSmooth = speedSmoothing * Time.deltaTime;
            // Choose target speed
            //* We want to support analog input but make sure you cant walk faster diagonally than just forward or sideways
            var targetSpeed = Mathf.Min(targetDirection.magnitude, 1.0f); 

			_characterState = CharacterState.Idle;

            // Pick speed modifier
            if (isMoving){
				// Picks the multiplier: with v = -0.5 backing gives 0.5*2 = 1, with v > 1 running
				// gives 1*4 = 4, and otherwise the choice between trot and walk depends on how
				// long walking has lasted.
				if (movingBack)
				{
					targetSpeed *=  walkbackSpeed;
					_characterState = CharacterState.Backing;
				}
				else if (v >1)
				{
					targetSpeed *= runSpeed;
					_characterState = CharacterState.Running;
				}
                else if (Time.time - trotAfterSeconds > walkTimeStart)
				{
					targetSpeed *= trotSpeed;
					_characterState = CharacterState.Trotting;
				}
				else
				{
					targetSpeed *= walkSpeed;
					_characterState = CharacterState.Walking;
				}
			
				// curSmooth is 100*deltaTime, so at 60 fps t is about 1.67, and Mathf.Lerp clamps
				// t to 1, making the speed reach its target in one frame.
				moveSpeed = Mathf.Lerp(moveSpeed, targetSpeed, curSmooth);
				// Reset walk time start when we slow down
				if (moveSpeed < walkSpeed * 0.3f)
					walkTimeStart = Time.time;
			}
			else
			{
				moveSpeed = 0;
			}

			// On the ground the air term is zero, so speed is moveSpeed alone.
			inAirVelocity = 0f;
		}
		else
		{
			// In air控制
			
			if (jumping)
				lockCameraTimer = 0.0f;

            isMoving = wasMoving;
			
			if (isMoving)
            {
                // The sign test asks whether the input points against the take-off facing; if so,
                // moving at speed 4 gives 4 + 4*(-0.3) = 2.8, and if not it gives 4 + 0.4 = 4.4.
                if (targetDirection.x * moveDirection.x < 0 )
                {
                    inAirVelocity = moveSpeed * -sensitivity;
                }
                else
                {
                    inAirVelocity = moveSpeed * 0.1f;
                }
            }
            else {
                // With no input, targetDirection is zero and normalizes to zero, so horizontal
                // motion stops in the air whatever inAirVelocity holds.
                moveDirection = targetDirection.normalized;
                inAirVelocity = 1;
            }
		}		
    }

    /// <summary>
    /// Starts a jump when a press is pending and the character stands on ground. It runs after
    /// ApplyGravity in Update, so the launch speed is used unchanged for the first frame's rise.
    /// </summary>
    void ApplyJumping()
    {
        // jump_time is set every frame while the jump animation branch runs, so a new jump is
        // blocked until 0.1 s after that branch last ran.
        if (jump_time + 0.1f > Time.time)
            return;
        if (isCrouching)
        {
            return;
        }

        if(CanJump()   && canJump)
		{
            if (Time.time < lastJumpButtonTime + jumpTimeout)
            {
                // Leaving a moving ground piece whose wt has reached 2 carries its speed into the
                // jump.
                if (platform != null)
                {
                    if (platform.GetComponent<movedimian>() != null)
                    {
                        if (platform.GetComponent<movedimian>().wt >= 2)
                        {
                            platformSpeed = platform.GetComponent<movedimian>().speed;
                        }
                    }
                }
                audio.Jump();
                // Jump
                verticalSpeed = CalculateJumpVerticalSpeed(jumpHeight);
                // This reaches DidJump on this component as well, which marks the jump and
                // consumes the press.
                SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
                _animation.Stop();
            }
        }
		
		
		
	}

	/// <summary>
	/// Integrates vertical speed only while controllable: it zeroes downward speed once grounded,
	/// otherwise subtracts gravity*deltaTime, and sends DidJumpReachApex once per jump.
	/// </summary>
	void ApplyGravity ()
	{
		if (isControllable)	// don't move player at all if not controllable.
		{
			// Apply gravity
			
			// When we reach the apex of the jump we send out a message
			if (jumping && !jumpingReachedApex && verticalSpeed <= 0.0f)
			{
				jumpingReachedApex = true;
				SendMessage("DidJumpReachApex", SendMessageOptions.DontRequireReceiver);
			}
				
            // Landing ends the jump, and grounded with zero speed leaves verticalSpeed at zero
            // because the next test also fails.
            if(grounded&&verticalSpeed < 0.0f)
            {
                verticalSpeed = 0;
                jumping = false;
            }
            if (!grounded ||verticalSpeed > 0.0f)
            {
                verticalSpeed -= gravity * Time.deltaTime;
            }
		}
	}
	
	/// <summary>
	/// Solves v^2 = 2gh for v, the launch speed that stops exactly at the target height.
	/// </summary>
	float CalculateJumpVerticalSpeed (float targetJumpHeight)
	{
		// From the jump height and gravity we deduce the upwards speed 
		// for the character to reach at the apex.
		return Mathf.Sqrt(2 * targetJumpHeight * gravity);
	}
	
	/// <summary>
	/// Called through SendMessage from ApplyJumping; it resets the apex flag and sets
	/// lastJumpButtonTime to -10 so one press gives one jump.
	/// </summary>
	void DidJump ()
	{
		jumping = true;
		jumpingReachedApex = false;
		lastJumpTime = Time.time;
		lastJumpStartHeight = transform.position.y;
		lastJumpButtonTime = -10;
		
		_characterState = CharacterState.Jumping;
	}

	/// <summary>
	/// Shows or hides the renderer of a and of every descendant, depth first.
	/// </summary>
	public void EnAble(bool t, Transform a)
	{
		if (a.renderer != null)
		{
			a.renderer.enabled = t;
		}
		if (a.childCount != 0)
		{
			for (int i = 0; i < a.childCount; i++)
			{
				EnAble(t, a.GetChild(i));
			}
		}
	}

	/// <summary>
	/// Gives a, and its children paired by index, the position and rotation of b's matching
	/// objects; extra children on either side are ignored.
	/// </summary>
	void copy(Transform a, Transform b)
	{
		a.position = b.position;
		a.eulerAngles = b.eulerAngles;
	
		int n = Mathf.Min(a.childCount, b.childCount);
		if (a.childCount != 0)
		{
			for (int i = 0; i < n; i++)
			{
				
				copy(a.GetChild(i), b.GetChild(i));
			}
		}
	}
	/// <summary>
	/// Walks the whole hierarchy depth first, adding each object to the replay when one exists.
	/// </summary>
	void addRelplay(Transform a)
	{
		if (gamecontroller.replay)
		{
			gamecontroller.replay.add(a.gameObject);
		}
		if (a.childCount != 0)
		{
			for (int i = 0; i < a.childCount; i++)
			{

				addRelplay(a.GetChild(i));
			}
		}
	}
	/// <summary>
	/// Ends a bounce chain and takes away control: in low mode it reports a death straight away;
	/// otherwise, unless whosyourdaddy is set, it silences step and run sounds and turns off leg
	/// animation. The !isControllable branch of Update then takes over.
	/// </summary>
	public void trigger()
	{
        tan = 0;
        if (gamecontroller.low)
        {
            gamecontroller.playerDie();
        }
        else
        {
            if (!whosyourdaddy)
            {
                audio.Step(false);
                audio.Run(false);
                if (!gamecontroller.low)
                {
                    GetComponent<LegAnimator>().enabled = false;
                }

                isControllable = false;
                isDrop = false;
            }
        }
	}
	/// <summary>
	/// Keeps the grovel clip playing while isDrop holds; Update calls it each frame until a key
	/// press starts the climb.
	/// </summary>
	public void Drop()
	{
		
		jumping = false;
		
		_animation.CrossFade(grovelAnimation.name);
	}
    /// <summary>
    /// Respawns at the checkpoint, 0.5 above it, and puts control, animation, leap, bounce state
    /// and the game controller back to their reset state.
    /// </summary>
    public void Relive()
    {
        whosyourdaddy = false;
        crouch_time = 0;
        restart_time = 0;
        transform.position = checkpoint.position + Vector3.up * 0.5f;
        // Steps cp back along its last links until it reaches one whose x is not below the
        // character's x, or the chain ends.
        while (cp.last != null && cp.transform.position.x < transform.position.x)
        {
            cp = cp.last;
        }
      
        isControllable = true;
        isDrop = false;
        moveSpeed = 0;
        EnAble(true, transform);
        _animation.Stop();
        _animation.Play(idleAnimation.name);
        isRestart = false;

        leap.copy(leap.transform, transform);
        leap.clean(leap.transform);
        leap.pitfall = null;
        leap.time = float.MaxValue;
        leap.collision = 0;
        target_transform=Vector3.zero;
        platform = null;
       
        gamecontroller.Reset();
        tan = 0;
        count = 0;
        lastplatform = null;
        transform.eulerAngles = fow;
        RaycastHit hit;
        // Lowers the body by its height above layer-16 ground, found by a 10-unit cast started 1
        // unit above the feet.
        if (Physics.Raycast(transform.position + Vector3.up, -Vector3.up, out hit, 10f, 1 << 16))
        {
            groundGap = transform.position.y - hit.point.y;
            move(Vector3.down*groundGap);
        }
        if (!_animation.IsPlaying(idleAnimation.name))
        {
            _animation.Play(idleAnimation.name);
        }
    }
    /// <summary>
    /// Waits one second, then cross-fades to win_01.
    /// </summary>
    IEnumerator DelayGoto()
    {
        yield return new WaitForSeconds(1.0f);
        _animation.CrossFade("win_01");
    }

    /// <summary>
    /// Enables normal control, because Update holds the character at startPosition until start is
    /// true, and it also fetches the audio manager used by later calls.
    /// </summary>
    public void gameStart()
    {
        whosyourdaddy = false;
        target_transform=Vector3.zero;
        audio = Jalrinor.Cs.SingletonScript<AudioManager>.Instance;
        failed = false;
        start = true;
        gameObject.transform.eulerAngles = fow;
        
    }
    /// <summary>
    /// Spawns the splash effect at y -3.5 under the character (outside low mode) and restarts the
    /// water timer.
    /// </summary>
    void Splash()
    {
        if (!gamecontroller.low)
        {
            GameObject splash = gamecontroller.InitResources("Effects/Splash");
            splash.transform.position = new Vector3(transform.position.x, -3.5f, transform.position.z);
        }
            splash_time = 0;
    }
    /// <summary>
    /// Runs the mode checks in order, each returning early, then normal movement, then clip
    /// selection. The order matters: replay and pre-start must win over everything, and the
    /// deep-water return must come before the control and restart branches.
    /// </summary>
    void Update() {
        
         frameMoveX = 0;
         frameMoveY = 0;
        //掉水
        if (transform.position.y < -4 && !gamecontroller.isReplay)
        {
            if (!splash)
            {
                splash = true;
                gamecontroller.ui.si();
                if (transform.position.z > -7.5f)
                {
                    Splash();
                    audio.Splash();
                }
                else
                {
                    audio.Impact();
                    splash_time = 0;
                }
               
            }
            splash_time += Time.deltaTime;
        }
        else
        {
            splash = false;
        }
        if (gamecontroller && gamecontroller.isReplay)
        {
            animation.Stop();
            return;
        }

        // A jump tap arriving through f is consumed here and turned into a timed press for
        // ApplyJumping.
        if (f.inputjump)
        {
            f.inputjump = false;
            lastJumpButtonTime = Time.time;
            inputjump = true;
        }
        // Before gameStart the character stays at startPosition, 0.1 below the layer-16 ground it
        // stands on, playing the welcome clip.
        if (!start)
        {
            transform.position = startPosition.position;
            transform.eulerAngles = new Vector3(0,0,0);
            RaycastHit hit;
            if (Physics.Raycast(transform.position + Vector3.up, -Vector3.up, out hit, 10f, 1 << 16))
            {
                groundGap = transform.position.y - hit.point.y-0.1f;
                move(Vector3.down * groundGap);
            }
            if (!_animation.IsPlaying("welcome"))
            {
                _animation.Play("welcome");
            }
            return;
        }
        if (failed)
        {
            RaycastHit hit;
            if (Physics.Raycast(transform.position + Vector3.up, -Vector3.up, out hit, 10f, 1 << 16))
            {
                groundGap = transform.position.y - hit.point.y - 0.1f;
                move(Vector3.down * groundGap);
            }
          
            if (gamecontroller.isEndless && gamecontroller.endless_manager.win)
            {
                _animation.Play("win");
            }
            else
            {
                _animation.Play("failed");
            }
            transform.eulerAngles = new Vector3(0, 0, 0);
            return;
        }
        if (win)
        {
            RaycastHit hit;
            if (Physics.Raycast(transform.position + Vector3.up, -Vector3.up, out hit, 10f, 1 << 16))
            {
                groundGap = transform.position.y - hit.point.y - 0.1f;
                move(Vector3.down * groundGap);
            }
            // For this character id, it plays idle for the first second, then alternates win and
            // win_01, with fly recording which of the two has been queued.
            if (Privedex.Constant.MyEnvironment.GetInstance().Character == 4)
            {
                winTime += Time.deltaTime;
                if (winTime < 1f)
                {
                    _animation.Play("idle");
                }
                else if (!fly && !_animation.IsPlaying("win") && !_animation.IsPlaying("win_01"))
                {
                    _animation.CrossFade("win");
                    fly = true;
                }
                else if (fly && !_animation.IsPlaying("win"))
                {
                    _animation.CrossFade("win_01");
                    fly = false;
                }
            }
            else if (!_animation.IsPlaying("win"))
            {
                _animation.Play("win");
            }
            transform.eulerAngles = new Vector3(0, -30, 0);
            return;
        }
        if (gamecontroller.life<1)
        {
            return;
        }
        if (Input.GetButtonDown("Crouch")) 
		{
			crouchButtonDown = true;
		}
			
		if (Input.GetButtonUp("Crouch"))
        {
			crouchButtonDown = false;
        }
        // Releasing Crouch ends crouching at once.
        if (Input.GetButtonUp("Crouch"))
        {
            isCrouching = false;
        }
        if (Input.GetButtonDown("Next"))
        {
            next();
        }
        if (Input.GetButtonDown("Jump"))
        {
            lastJumpButtonTime = Time.time;
            
        }

        //掉入水中死亡
        if (transform.position.y < -6f && startPosition!=null)
        {
            if (splash_time > 1f&& !gamecontroller.player_die)//时间短了镜头不清晰
            {
                gamecontroller.playerDie();
            }
            return;
        }
   
        // With control off, all motion is zeroed and restart_time is set to the marker value;
        // LateUpdate then copies leap's pose onto the character each frame, while the cast below
        // records the platform under it.
        if (!isControllable)
        {
            isCrouching = false;
            moveSpeed = 0;
            moveDirection = Vector3.zero;
            verticalSpeed = 0;
            lastJumpButtonTime = 0;
            jumping = false;
            animation.Stop();
            RaycastHit hit;
            if (Physics.Raycast(transform.position + Vector3.up, -Vector3.up, out hit, 10f, 1 << 16))
            {
                platform = hit.collider.gameObject;
                if (platform.GetComponent<PlatForm>() != null)
                {
                    lastplatform = platform.GetComponent<PlatForm>();
                }
                else if (platform.transform.parent.GetComponent<PlatForm>() != null)
                {
                    lastplatform = platform.transform.parent.GetComponent<PlatForm>();
                }
            }
            _characterState = CharacterState.Idle;
            restart_time=int.MaxValue;
            inAirVelocity = 0f;
            return;
        }
        if (isDrop)
        {

            // animation_time stays at 0 until a key press; from then, after 0.5 s the body is
            // placed 0.1 inside the collider's +x edge and 0.1 above its top, and play returns to
            // idle.
            if (animation_time != 0)
            {
                if ((Time.time - animation_time )> 0.5)
                {
                    isDrop = false;
				    transform.position=platform.collider.bounds.center+new Vector3(platform.collider.bounds.extents.x - 0.1f, platform.collider.bounds.extents.y + 0.1f, 0);
                    _animation.Play(idleAnimation.name);
					animation_time = 0;
					return;
				}
			}
			else
			{
				if (Input.anyKeyDown)
				{
                    animation_time = Time.time;
                    _animation.CrossFade(grovelAriseAnimation.name);
					lastplatform =platform.transform.parent.GetComponentInChildren<PlatForm>();
                    grovelAriseAnimation.wrapMode = WrapMode.ClampForever;
					
				}
				
			}
			if (animation_time==0 && !Input.anyKeyDown)
			{
                
				Drop();
			}
			
			return;
		}
        // Recovery after a fall: while restart_time holds the marker value, the body copies leap's
        // pose; a key press over ground starts the arise clip and sets restart_time, and after 0.3
        // s pinned to the ground control resumes.
        if (isRestart)
        {
            tan = 0;
            count = 0;
            target_transform = Vector3.zero;
            //dead
            if (transform.position.y < -2)
            {
                trigger();
                return;
            }
            bool hasGround = false;
			
			RaycastHit hit;
			// The second cast uses the body's x and the start plane's z, so ground can be found
			// when only the body part is over it.
			if (Physics.Raycast(transform.position+Vector3.up, -Vector3.up, out hit, 10f, 1 << 16)
				|| Physics.Raycast(new Vector3(body.position.x,body.position.y+1,startPosition.position.z), -Vector3.up, out hit, 10f, 1 << 16))
			{
				platform = hit.collider.gameObject;
				if (platform.GetComponent<PlatForm>()!=null)
				{
					lastplatform = platform.GetComponent<PlatForm>();
				}
				else if (platform.transform.parent.GetComponent<PlatForm>() != null)
				{
					lastplatform = platform.transform.parent.GetComponent<PlatForm>();
				}
				hasGround = true;
			}
			if (Input.anyKeyDown && restart_time == int.MaxValue&&hasGround)
			{
                // The arise clip is chosen by whether the head lies at lower x than the body, and
                // played at double speed.
                if (head.position.x < body.position.x)
                {
                    _animation[ariseAnimation.name].speed = 2f;
                    _animation.Play(ariseAnimation.name);
                    _animation[ariseAnimation.name].wrapMode = WrapMode.ClampForever;
                    
                }
                else
                {
                    _animation[ariseAnimation2.name].speed = 2f;
                    _animation[ariseAnimation2.name].wrapMode = WrapMode.ClampForever;
                    _animation.Play(ariseAnimation2.name);
                    
                }
                // The body is placed 0.1 above the hit point at startPosition's z, facing fow.
                y = hit.point.y + 0.1f;
                transform.position=new Vector3(hit.point.x,y, startPosition.position.z);
                transform.eulerAngles = fow;
                restart_time = Time.time;
			}

            
			if (restart_time==int.MaxValue)
			{
				copy(transform, leap.transform);
                _animation.Stop();
			}
            else if(!hasGround)
            {
                trigger();
            }
			else
			{
                y = hit.point.y + 0.1f;
                transform.position = new Vector3(transform.position.x,y, startPosition.position.z);
                if (Time.time - restart_time > 0.3)
				{
				
					transform.eulerAngles = fow;
					isRestart = false;

				}
			}
			return;
		}

        if (!gamecontroller.low)
        {
            // A normal with |x| of 0.7 or more means the surface is tilted about 44 degrees or
            // more from level, so standing on it ends control outside low mode.
            if (platform_normal.x >= 0.7 || platform_normal.x <= -0.7)
            {
                if (platform != null)
                {
                    platform_normal = Vector3.zero;
                    trigger();
                    return;
                }
            }
        }
        // Snaps z back to the start plane so movement stays two-dimensional.
        if (startPosition.position.z != transform.position.z)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, startPosition.position.z);
        }
        //解决下蹲bug
        if (isCrouching && !f.inputcrouch)
        {
            isCrouching = false;
        }
        if (f.inputcrouch)
        {
            // The crouch clip plays once, held on its last frame; after 0.2 s it hands over to a
            // looped crouched clip, or to the moving variant at half speed if the platform is
            // moving.
            if (isCrouching && (Time.time - crouch_time > 0.2))
            {

                if (lastplatform.isMoving)
                {
                    if (!_animation.IsPlaying(crouchedMovingAnimation.name))
                    {
                        _animation[crouchedMovingAnimation.name].wrapMode = WrapMode.Loop;
                        _animation.CrossFade(crouchedMovingAnimation.name);
                        _animation[crouchedMovingAnimation.name].speed = 0.5f;
                    }
                }
                else if (!_animation.IsPlaying(crouchedAnimation.name))
                {
                    _animation[crouchedAnimation.name].wrapMode = WrapMode.Loop;
                    _animation.CrossFade(crouchedAnimation.name);
                }
            }
            else
            {
                if (!_animation.IsPlaying(crouchAnimation.name) && grounded)
                {
                    isCrouching = true;
                    _animation[crouchAnimation.name].wrapMode = WrapMode.ClampForever;
                   
                    _animation.Play(crouchAnimation.name);
                    crouch_time = Time.time;
                }
            }
        }
        Vector3 speed=Vector3.zero;
        if (isControllable)
        {
            // The order matters: direction and speed first, then gravity, then the jump test,
            // which may replace verticalSpeed.
            UpdateSmoothedMovementDirection();
            ApplyGravity();
            ApplyJumping();

            // Back
            if (_characterState == CharacterState.Backing && grounded)
            {
                audio.Step(true);
            }
            else
            {
                audio.Step(false);
            }
            // Run
            if (_characterState == CharacterState.Running && grounded)
            {
                audio.Run(true);
            }
            else
            {
                audio.Run(false);
            }
            //使用弹板后连续自动回转功能
            speed = moveDirection * (moveSpeed + inAirVelocity);
            if (!gamecontroller.low)
            {
                // While count is positive the x rotation turns 150 degrees per second toward
                // target_transform, so two bounces (count 0.4) give 60 degrees; after that the
                // rotation snaps to the target.
                if (tan != 0)
                {
                    if (count > 0)
                    {
                       
                        if (target_transform != fow)
                        {
                            if (target_transform.x < 0)
                            {
                                transform.eulerAngles -= new Vector3(30 / tan_time*Time.deltaTime, 0, 0);
                            }
                            else
                            {
                                transform.eulerAngles += new Vector3(30 / tan_time * Time.deltaTime, 0, 0);
                            }
                        }
                        count -= Time.deltaTime;
                    }
                    else
                    {
                        transform.eulerAngles = target_transform;
                    }
                }
            }
            speed *= Time.deltaTime;
            // Motion in +x stops at startPosition's x, so the character cannot back past its
            // start.
            if (transform.position.x >= startPosition.position.x&&speed.x>0)
            {
                speed.x = 0;
            }
            if (speed != Vector3.zero)
            {
                move(speed);
            }

           
            RaycastHit hit;
            // If falling more this frame than the gap to ground, it moves down by the gap to land
            // exactly; for example, speed -10 at dt 0.02 would fall 0.2, but a gap of 0.15 moves
            // only 0.15.
            if (Physics.Raycast(transform.position + Vector3.up, -Vector3.up, out hit, 10f, 1 << 16))
            {
                groundGap = transform.position.y - hit.point.y;
 					
				if (verticalSpeed < 0 && groundGap < -verticalSpeed * Time.deltaTime)
				{
					
					
					move(Vector3.down * groundGap);
					
				}
                else
                {
                    move(new Vector3(0,verticalSpeed*Time.deltaTime));
                }

            }
            else
            {
                move(new Vector3(0, verticalSpeed * Time.deltaTime));
            }
            

            // Grounded is tested only after moving, so landing and the platform that IsGrounded
            // records apply to this frame's end position.
            grounded = IsGrounded();
            if (grounded &&platform.name.Equals("tan"))
            {
                trigger();
            }
        }
		
		//动画播放
        if (_animation && !isCrouching&&!isDrop)
        {
			
            // && binds tighter than ||, so drop1 plays for any bounce chain, or when below -7 and
            // in the air.
            if (tan!=0 || transform.position.y < -7 && !grounded)
			{
				if (!animation.IsPlaying("drop1"))
				{
					_animation.Stop();
					_animation.Play("drop1");
				}
			}
			else
			{
				
				//下落 没过滤只有点上了
				if (Physics.Raycast(transform.position + Vector3.up, -Vector3.up, 10f, 1 << 16) == false
					&& speed.x<0 && lastplatform != null && lastplatform.next != null && lastplatform.next.dropPoint != null && verticalSpeed < 0
					&& transform.position.y <= lastplatform.next.dropPoint.position.y)
				{
					if (!animation.IsPlaying("drop"))
					{
						_animation.Stop();

						_animation.Play("drop");
					}
				}
				else if(_characterState == CharacterState.Jumping)
				{
                    // Stamped every frame of the jump, so ApplyJumping and the stand clips measure
                    // from the last airborne frame.
                    jump_time = Time.time;
                    //正在进行跳跃则格挡物理外力造成的不是跳跃的动作
				    
                    if (!gamecontroller.low)
                    {
                        GetComponent<LegAnimator>().enabled = false;
                    }
					if(!jumpingReachedApex)
					{
                        // Because forward is -x, negative x with speed means a forward run, which
                        // gets the running jump; otherwise the standing jump is used, and
                        // jump_status records which one.
                        if (moveDirection.x >= 0 || moveSpeed == 0)
                        {
                            jump_status = 0;
                            _animation[jumpPoseAnimation.name].speed = jumpAnimationSpeed;
                            _animation[jumpPoseAnimation.name].wrapMode = WrapMode.ClampForever;
                            _animation.CrossFade(jumpPoseAnimation.name);
                        }
                        else
                        {
                            jump_status = 1;
                            _animation[runJumpPoseAnimation.name].speed = runJumpAnimationSpeed;
                            _animation[runJumpPoseAnimation.name].wrapMode = WrapMode.ClampForever;
                            _animation.CrossFade(runJumpPoseAnimation.name);
                        }
                        
					}
					else
					{
                        if (moveSpeed <= 0)
                        {
                            _animation[jumpLandedPoseAnimation.name].speed = jumpAnimationSpeed;
                            _animation[jumpLandedPoseAnimation.name].wrapMode = WrapMode.ClampForever;
                            _animation.CrossFade(jumpLandedPoseAnimation.name);
                        }
                        else
                        {
                            _animation[runJumpLandedPoseAnimation.name].speed = runJumpAnimationSpeed;
                            _animation[runJumpLandedPoseAnimation.name].wrapMode = WrapMode.ClampForever;
                            _animation.CrossFade(runJumpLandedPoseAnimation.name);
                        }
                    
					}
				}
				else
				{
					
					if (!isMoving)
                    {
						// Stopping within 0.5 s of the last running frame plays the run-stop clip,
						// and within 0.5 s of the jump branch plays the matching stand clip;
						// otherwise idle plays.
						if ( Time.time - run_time < 0.5f)
						{
							if (!_animation.IsPlaying(runStopAnimation.name))
							{
								_animation.CrossFade(runStopAnimation.name);
								_animation[runStopAnimation.name].wrapMode = WrapMode.ClampForever;
							}
						}
						else if (Time.time -jump_time<0.5)
                        {
                            if (jump_status == 1)
                            {
                                if (!_animation.IsPlaying(runJumpStandPoseAnimation.name))
                                {
                                    _animation.CrossFade(runJumpStandPoseAnimation.name);
                                    _animation[runJumpStandPoseAnimation.name].wrapMode = WrapMode.ClampForever;
                                }
                            }
                            else
                            {
                                if (!_animation.IsPlaying(jumpStandPoseAnimation.name))
                                {
                                    _animation.CrossFade(jumpStandPoseAnimation.name);
                                    _animation[jumpStandPoseAnimation.name].wrapMode = WrapMode.ClampForever;
                                }
                            }
                        }
						else
						{
                            if (!gamecontroller.low)
                            {
                                // Leg animation runs only when grounded, more than a second after
                                // any arise, and not on a platform with a movedimian or Slide
                                // child.
                                if (!grounded || ((Time.time - restart_time) < 1)|| !grounded || ( lastplatform != null && ( lastplatform.GetComponentInChildren<movedimian>() != null || lastplatform.GetComponentInChildren<Slide>() != null )))
                                {
                                    GetComponent<LegAnimator>().enabled = false;
                                }
                                else
                                {
                                    GetComponent<LegAnimator>().enabled = true;
                                }
                            }
							_animation.CrossFade(idleAnimation.name);
						}
					}

                    else
                    {
                        
                        if (!gamecontroller.low)
                        {
                            GetComponent<LegAnimator>().enabled = false;
                        }
                        if (_characterState == CharacterState.Running)
                        {
                            run_time = Time.time;
                            if (!_animation.IsPlaying(runAnimation.name) )
                            {
                                _animation.CrossFade(runAnimation.name);
                            }
                            
                        }
                        else if (_characterState == CharacterState.Trotting)
                        {
                            _animation.CrossFade(walkAnimation.name);
                        }
                        else if (_characterState == CharacterState.Walking)
                        {
                            _animation.CrossFade(walkAnimation.name);
                        }
                        else if (_characterState == CharacterState.Backing)
                        {
                            _animation.CrossFade(backAnimation.name);
                        }
                    }

				}
				
			}
        }

        if (isDrop) {
			Drop();
		}
    }
    /// <summary>
    /// Moves the character and leap to the checkpoint after the current one, when there is one.
    /// </summary>
    public void next()
    {
        restart_time=0;
        if(checkpoint!=null && checkpoint.GetComponent<CheckPoint>().next != null)
        {
            checkpoint = checkpoint.GetComponent<CheckPoint>().next;
			transform.position = checkpoint.position;
			leap.transform.position = checkpoint.position;
		    
        }
    }
    /// <summary>
    /// Runs after Update: in replay it only stops animation; otherwise it holds the drop position,
    /// or adds the platform's carry and Slide shift, then copies leap's pose when control is off.
    /// </summary>
    void LateUpdate()
	{
        if (gamecontroller && gamecontroller.isReplay)
        {
            animation.Stop();
            return;
        }
        //平台
        if (isDrop && isControllable)
		{
            // The drop point sits 0.13 past the collider's +x face and 0.9 below its top, and the
            // body descends toward it by at most gravity*deltaTime per frame.
            Vector3 target = platform.collider.bounds.center + new Vector3(platform.collider.bounds.extents.x + 0.13f, platform.collider.bounds.extents.y - 0.9f, 0);
            if (target.y != transform.position.y)
            {
                transform.position = new Vector3(target.x, Mathf.Max(target.y, transform.position.y - gravity * Time.deltaTime), startPosition.position.z);
            }
            else
            {
                transform.position = target;
            }
            return;
		}
		else if (platform != null&&lastplatform!=null)
		{
			//平台的移动自动加入当前角色
			if (!IsJumping())
			{
				 //移动的平台
				if (platform.GetComponent<ConveyerBelt>() != null)
				{
					platformSpeed = platform.GetComponent<ConveyerBelt>().speed;
				}
				else if (lastplatform.GetComponent<movedimian>() != null && lastplatform.GetComponent<movedimian>().wt >= lastplatform.GetComponent<movedimian>().wait_time)
				{
					platformSpeed = lastplatform.GetComponent<movedimian>().speed;
				}
				else { platformSpeed = Vector3.zero; }
			}
			else if(verticalSpeed <= 0){
                //平台此刻已下降
                RaycastHit hit;
                // During descent, carry along x is kept only while the same object is still below;
                // any other object, or nothing, sets it to zero.
                if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 1, startPosition.position.z), -Vector3.up, out hit, 100f, 1 << 16))
                {
                    if (hit.collider.gameObject != platform)
                    {
                        platformSpeed.x = 0;
                    }
                }
                else
                {
                    platformSpeed.x = 0;
                }
            }
		    //竖直速度不能为负
		    if (isControllable && !isRestart)
		    {
			    // Only horizontal carry applies while the character is controlled normally, so
			    // platform vertical motion cannot push it.
			    platformSpeed.y = 0;
		    }	
		    if (platformSpeed != Vector3.zero) 
		    {
			    move(platformSpeed * Time.deltaTime);
		    }
		    //slide 移动
		    if (platform && platform.GetComponent<Slide>() != null && grounded)
		    {
			    // Shifts the character and leap by how far the Slide platform has moved from the
			    // position the Slide component holds.
			    Vector3 position = platform.GetComponent<Slide>().position;
			    transform.position += platform.transform.position - position;
                leap.transform.position += platform.transform.position - position;
		    }
		}
        inputjump = false;//重置
        //实时copy
        if (!isControllable)
        {
            copy(transform, leap.transform);
            return;
        }
    }
	/// <summary>
	/// The single place that shifts the character; leap moves by the same amount, and a zero vector
	/// does nothing.
	/// </summary>
	public void move(Vector3 speed)
	{
		//防止过快的速度穿透平台导致retrigger 无法求出正确的normal
		if (speed.sqrMagnitude == 0)
			return;

        // frameMoveX adds up the x movement made during one Update, since Update sets it back to zero.
        // The total is held to 6 units per frame, so a fast push cannot carry the body through a
        // platform. For example, with frameMoveX at 5 and a step of 3, frameMoveX becomes 8 and the step is
        // cut by 2, down to 1.
        frameMoveX += speed.x;
        if (Mathf.Abs(frameMoveX) > 6)
        {
            int sign = 1;
            if (speed.x < 0)
            {
                sign = -1;
            }
            speed.x -= sign * (Mathf.Abs(frameMoveX) - 6);
        }
        // frameMoveY adds up the y shift the same way, without a limit.
        frameMoveY += speed.y;
        leap.transform.position+=speed;
		transform.position += speed;
	}

	/// <summary>
	/// Bounce handler, called from IsGrounded when the body lands on an ElasticBall too fast: it
	/// reverses fall speed, counts the bounce, queues 30 degrees of spin, and ends the chain on the
	/// fourth bounce.
	/// </summary>
	public void OnControllerColliderHit (Collider hit)
	{
		// Only a fall faster than 3 units per second counts as a bounce.
		if (-verticalSpeed>3)
		{

            hit.gameObject.GetComponent<ElasticBall>().trigger(verticalSpeed);
            // By this point three bounces are already counted, so this one ends the chain: outside
            // low mode control is taken and the body is lifted 0.8, while in low mode the spin
            // resets.
            if (tan > 2)
            {
                if (!gamecontroller.low)
                {
                    trigger();
                    move(Vector3.up * 0.8f);
                }
                else
                {
                    tan = 0;
                    transform.eulerAngles = fow;
                }
               
                return;
            }
            _animation.Play("drop1");
            audio.Tan();
            count += tan_time;
            tan++;
            var v = f.v;
            // Falling at -8 becomes 7.6 upward, so each bounce loses 5% of its speed.
            verticalSpeed *=-0.95f;// 反向
            Vector3 targetDirection = v * forward;
         
            if (targetDirection != Vector3.zero)
            {
                moveDirection=targetDirection.normalized;
            }
            // A chain started moving forward (-x) aims at (30,-90,0) on the first bounce and
            // (60,-90,0) on the second; one started moving +x, or standing still, keeps fow.
            if(target_transform.x >0&&tan>1)
            {
                target_transform = new Vector3((float)tan * 30, -90, 0);
            }
            else if (target_transform.x < 0 && tan > 1)
            {
                target_transform = fow;
            }
            else
            {
                if (moveSpeed != 0)
                {

                    if (moveDirection.x > 0 && tan == 1)
                    {
                        target_transform = fow;
                    }
                    else if (moveDirection.x < 0 && tan == 1)
                    {
                        target_transform = new Vector3((float)tan * 30, -90, 0);
                    }
                }
                else
                {
                    target_transform = fow;
                }
            }
            // Each bounce also cuts horizontal speed by 10%.
            moveSpeed *= 0.9f;
   
            
		}
	}
	
	private float GetSpeed ()
	{
		return moveSpeed;
	}
	
	public bool IsJumping ()
	{
		return jumping;
	}
	
	/// <summary>
	/// On a Slide platform a jump needs a surface within 0.3 below the feet (a 0.4 cast from 0.1
	/// above); elsewhere it needs only grounded.
	/// </summary>
	public bool CanJump()
	{
        if(platform != null && platform.GetComponent<Slide>()!=null)
        {
            if (Physics.Raycast(transform.position+Vector3.up*0.1f, -Vector3.up, 0.4f, 1 << 16))
            {
                return true;
            }
            return false;
        }
        return grounded;
	}
	
	/// <summary>
	/// Decides grounding from the cast under the feet, and when grounded also snaps y to 0.01 above
	/// the surface, records platform and normal, and ends any bounce chain.
	/// </summary>
	public bool IsGrounded ()
	{
		if (isDrop)
		{
			return true;
		}
		RaycastHit hit;
		//轻微悬空也认为在地面上
		if (!Physics.Raycast(transform.position+Vector3.up, -Vector3.up, out hit, 10f, 1 << 16))
		{
			return false;
		}
		// While standing on a child of the same non-free platform and not jumping, the body is
		// held 0.01 above the surface even when it is far above it, so walking over edges between
		// child pieces does not drop it.
		if (!jumping && lastplatform != null && hit.collider.gameObject.transform.parent == lastplatform.transform&&!lastplatform.free)
		{
			if (hit.normal.y > 0f)
			{
				if (Mathf.Abs(transform.position.y - (hit.point.y + 0.01f)) > 0.001f)
				{
					Vector3 position = transform.position;
					position.y = hit.point.y + 0.01f;
					transform.position = position;
				}
				platform_normal = hit.normal;
				platform = hit.collider.gameObject;
				if (platform.transform.parent.GetComponent<PlatForm>() != null)
				{
					lastplatform = platform.transform.parent.GetComponent<PlatForm>();
				}
			}
			if (tan != 0)
			{
				if (!gamecontroller.low)
				{
					trigger();
				}
				else
				{
					tan = 0;
					isRestart = true;
					transform.eulerAngles = fow;
				}
			}
			return true;
		}
		//跳跃高度会影响跳跃后落地也会舍弃该次碰撞 verticalSpeed < 0 为了修正自动矫正平台后瞬间vs为0的情况
		//该条件的缺陷是会影响同ray角色碰撞角色深入平台内部的矫正
		if (verticalSpeed > 0)
		{
			return false;
		}

		//检查二维射线距离大于角色高度
		if (Physics.Raycast(transform.position + Vector3.up*1.1f, -Vector3.up, 1.2f, 1 << 16) )
		{

            if (hit.collider.gameObject.GetComponent<ElasticBall>() != null)
            {
                // Falling faster than 7 onto an ElasticBall counts as a bounce and not a landing.
                if (verticalSpeed > 0 || verticalSpeed < -7)
                {
                    OnControllerColliderHit(hit.collider);
                    return false;
                }
            }
			// 竖直方向碰撞对人物的运动无影响
			if (hit.normal.y > 0f)
			{
                //防止角色陷入模型无法跳跃bug
				transform.position = new Vector3(transform.position.x,hit.point.y+0.01f,transform.position.z);
                platform_normal = hit.normal;
                platform = hit.collider.gameObject;
                if (platform.GetComponent<PlatForm>() != null)
                {
                    lastplatform = platform.GetComponent<PlatForm>();
                }
                else if (platform.transform.parent.GetComponent<PlatForm>() != null)
                {
                    lastplatform = platform.transform.parent.GetComponent<PlatForm>();
                }
			}
            if (tan!=0 )
            {
                if (!gamecontroller.low)
                {
                    trigger();
                }
                else
                {
                    isRestart = true;
                    tan = 0;
                    transform.eulerAngles = fow;
                }
            }
            audio.Land();
			return true;

		}

		return false;
	}
	
	Vector3 GetDirection ()
	{
		return moveDirection;
	}
	
	public bool IsMovingBackwards ()
	{
		return movingBack;
	}
	
	public float GetLockCameraTimer ()
	{
		return lockCameraTimer;
	}
	
	/// <summary>
	/// Reads the raw Vertical and Horizontal axes directly, which is separate from the isMoving
	/// field set from f.v.
	/// </summary>
	bool IsMoving ()
	{
		return Mathf.Abs(Input.GetAxisRaw("Vertical")) + Mathf.Abs(Input.GetAxisRaw("Horizontal")) > 0.5f;
	}
	
	bool HasJumpReachedApex ()
	{
		return jumpingReachedApex;
	}
	
	/// <summary>
	/// True while lastGroundedTime lies within the last 0.25 s.
	/// </summary>
	bool IsGroundedWithTimeout ()
	{
		return lastGroundedTime + groundedTimeout > Time.time;
	}
	
	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor, which tags the object
	/// Player.
	/// </summary>
	void Reset ()
	{
		gameObject.tag = "Player";
	}
 }
