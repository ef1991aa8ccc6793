/*
 * Physics controller for the player ball. Start sets up the Rigidbody and snaps the ball onto the
 * ground below it; then each fixed step keeps the body awake, probes for ground and caps the
 * speed. Other scripts steer it through the public calls for rolling, launching with Jump,
 * respawning, gluing, pausing and braking. Glue works through the same speed cap by lowering
 * maxVelocity, and pause makes the body kinematic, which also switches the cap off.
 */
using UnityEngine;

public class MicyRollGameplay : MonoBehaviour
{
    private bool isGrounded;
    private Vector3 startPosition;
    private bool isPermanentGlue;
    private Vector3 saveVelocity;
    private Vector3 saveAngularVelocity;

    /// <summary>
    /// Length of the downward ray from the ball's center that counts as touching ground.
    /// </summary>
    float raycastSizeGroundDetect = 0.43f;
    float speedCoeff = 600f;
    float MicySpeedAir = 300f;
    float AngularDrag = 0.8f;
    float Mass = 1.8f;
    float maxVelocity = 20f;

    CheeseManager cm; 
    AudioClip SFXDeath;
    AudioClip SFXBegin;
	AudioClip SFXGlue;

    InputManager im;

    void Start()
    {
        GetComponent<Rigidbody>().angularDrag = AngularDrag;
        GetComponent<Rigidbody>().mass = Mass;
        cm = GameObject.FindWithTag("Manager").GetComponent<CheeseManager>();

        RaycastHit hit;
        if (Physics.Raycast(transform.position, new Vector3 (0f, -1f, 0f), out hit, 5f))
        {
            // Rests the ball on the hit surface, with its center half its Y scale above the hit
            // point, less 0.02. startPosition is taken after this, so respawns use the snapped
            // spot.
            transform.position = new Vector3(transform.position.x, hit.point.y + transform.localScale.y / 2f - 0.02f, transform.position.z);
        }

        startPosition = transform.position;
        SFXDeath = Resources.Load("death", typeof(AudioClip)) as AudioClip;
        SFXBegin = Resources.Load("begin", typeof(AudioClip)) as AudioClip;
        SFXGlue = Resources.Load("glue", typeof(AudioClip)) as AudioClip;
        GetComponent<AudioSource>().PlayOneShot(SFXBegin);
        im = GameObject.FindWithTag("Manager").GetComponent<InputManager>();
    }
    void FixedUpdate()
    {
		// Wakes the body whenever physics puts it to sleep, so it keeps simulating between inputs.
		if (GetComponent<Rigidbody>().IsSleeping())
		{
			GetComponent<Rigidbody>().WakeUp();
		}

        RaycastHit hit;
        if (Physics.Raycast(transform.position, new Vector3 (0f,-1f,0f), out hit, raycastSizeGroundDetect))
        {
            isGrounded = true;
        }
        else
        {
            isGrounded = false;
        }
		
		limitSpeed();
	}

    public void RollLeft(float magnitude = 1f)
    {

        if (isGrounded)
        {
            // On the ground the push changes velocity directly and ignores mass. In the air it is
            // an ordinary force, so the 1.8 mass and the smaller air coefficient make steering
            // weaker.
            GetComponent<Rigidbody>().AddForce(new Vector3(-speedCoeff, 0, 0) * Time.deltaTime * magnitude, ForceMode.VelocityChange);
        }
        else
        {
            GetComponent<Rigidbody>().AddForce(-MicySpeedAir * new Vector3(1, 0, 0) * Time.deltaTime * magnitude);
        }
        
    }

    public void RollRight(float magnitude = 1f)
    {

        if (isGrounded)
        {
            GetComponent<Rigidbody>().AddForce(new Vector3(speedCoeff, 0, 0) * Time.deltaTime * magnitude, ForceMode.VelocityChange);
        }
        else
        {
            GetComponent<Rigidbody>().AddForce(MicySpeedAir * new Vector3(1, 0, 0) * Time.deltaTime * magnitude);
        }
	}
	
	public void Jump(float traitX, float traitY, bool isAdditiveX = false, bool isAdditiveY = false)
	{
		float sendPowerX;
		if(isAdditiveX)
		{ //adding it to the previous velocity
			// Keeps a quarter of the current speed: with velocity.x 8 and traitX 3, the result is
			// 8/4 + 3 = 5.
			sendPowerX = GetComponent<Rigidbody>().velocity.x/4f + traitX;
		}
		else
		{
			sendPowerX = traitX;
		}
		
		float sendPowerY;
		if(isAdditiveY)
		{ //adding it to the previous velocity
			sendPowerY = GetComponent<Rigidbody>().velocity.y/4f + traitY;
		}
		else
		{
			sendPowerY = traitY;
		}
		
		GetComponent<Rigidbody>().velocity = new Vector3(sendPowerX, sendPowerY, 0);

	}

    public void killMicy()
    {
        transform.position = startPosition;
        cm.RemoveCheese();
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        transform.rotation = Quaternion.identity;
        // If a Trait-tagged object exists, it is freed in the InputManager before it is destroyed.
        GameObject Tr = GameObject.FindWithTag("Trait");
		if (Tr != null)
		{
			im.setFreeTrait();
			Destroy(Tr);
		}
		
		GetComponent<AudioSource>().PlayOneShot(SFXDeath);

    }
	
	public void limitSpeed()
	{
		float tmpVelocity = GetComponent<Rigidbody>().velocity.magnitude;
		if(tmpVelocity > maxVelocity && !GetComponent<Rigidbody>().isKinematic)
		{
			// Scales the velocity down without changing its direction: at speed 25 the factor is
			// 20/25 = 0.8, giving 20. Kinematic bodies, as set by Pause, are skipped.
			GetComponent<Rigidbody>().velocity *= maxVelocity/tmpVelocity;
		}
	}

    public void GlueGlueMicy(bool permanentGlue = false)
	{
        if (permanentGlue) {
            isPermanentGlue = true;
        }
		GetComponent<Rigidbody>().useGravity = false;
		// With gravity off and the cap at 0.1, limitSpeed holds the ball almost still until it is
		// unglued.
		maxVelocity = 0.1f;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		GetComponent<AudioSource>().PlayOneShot(SFXGlue);
	}
	
	public void UnglueMicy(bool permanentGlue = false)
	{
        // isPermanentGlue is not cleared here, so once it is set, only a call passing true
        // restores gravity and the 20 cap.
        if (!isPermanentGlue || permanentGlue){
            GetComponent<Rigidbody>().useGravity = true;
		    maxVelocity = 20f;
        }
	}
	
	public void Pause()
	{
		saveVelocity = GetComponent<Rigidbody>().velocity;
		saveAngularVelocity = GetComponent<Rigidbody>().angularVelocity;
		GetComponent<Rigidbody>().isKinematic = true;
    }
	
	public void Resume()
	{
		GetComponent<Rigidbody>().isKinematic = false;
		GetComponent<Rigidbody>().velocity = saveVelocity;
		GetComponent<Rigidbody>().angularVelocity = saveAngularVelocity;
		GetComponent<Rigidbody>().WakeUp();
    }
    
    public void BrakeMicy() {
        if (isGrounded){
		    // Drag only goes on while grounded; UnbrakeMicy resets it to 0 in every case.
		    GetComponent<Rigidbody>().drag = 3f;
        }
    }
    
    public void UnbrakeMicy() 
    {
        GetComponent<Rigidbody>().drag = 0f;
    }
}
