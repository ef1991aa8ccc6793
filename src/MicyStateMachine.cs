/*
 * Chooses the player's sprite animation and sound from its Rigidbody motion and from the jump, eat
 * and level-end calls. FixedUpdate first checks for a sudden speed drop, then advances the current
 * state, then lets fast spin override into Speed, and last runs the idle blink and bored timers.
 * StateChange plays each state's clip and clears isAnimEnded; the sprite's completion callback
 * sets it again, which is how clip-timed states return to StandBy. After End, Update spins and
 * shrinks the sprite toward the exit point.
 */
using UnityEngine;

public class MicyStateMachine : MonoBehaviour
{
    enum AnimState
    {
        Start,
        StandBy,
        Bored,
        Blink,
        Eat,
        Jump,
        Collide,
        Speed,
        End
    }

    AnimState state;
	tk2dAnimatedSprite micySprite;
	GameManager gm;
	PauseManager pm;
    Vector3 exit;

    bool isAnimEnded;
    float rotationSpeed = 15f;
    float oldVelocity;
    float StartTimerBored;
    float randTimer;
    float StartTimerBlink;
    bool isBonusExit;
    bool hasMicyFinished;

    AudioClip SFXBored;
    AudioClip[] SFXJump;
    AudioClip[] SFXCollide;

    void Start()
    {
        // pm must be found before StateChange(Start) below, because entering Start calls
        // pm.pauseMicyOnly.
        pm = GameObject.FindWithTag("Manager").GetComponent<PauseManager>();
		micySprite = GameObject.Find("MicySprite").GetComponent<tk2dAnimatedSprite>();
        StateChange(AnimState.Start);
		micySprite.animationCompleteDelegate = EndofAnim;
		gm = GameObject.Find("Manager").GetComponent<GameManager>();
        SFXBored = Resources.Load("bored", typeof(AudioClip)) as AudioClip;
        SFXJump = new AudioClip[10];
        SFXJump[0] = Resources.Load("jump0", typeof(AudioClip)) as AudioClip;
        SFXJump[1] = Resources.Load("jump1", typeof(AudioClip)) as AudioClip;
        SFXJump[2] = Resources.Load("jump2", typeof(AudioClip)) as AudioClip;
        SFXJump[3] = Resources.Load("jump3", typeof(AudioClip)) as AudioClip;
        SFXJump[4] = Resources.Load("jump4", typeof(AudioClip)) as AudioClip;
        SFXJump[5] = Resources.Load("jump5", typeof(AudioClip)) as AudioClip;
        SFXJump[6] = Resources.Load("jump6", typeof(AudioClip)) as AudioClip;
        SFXJump[7] = Resources.Load("jump7", typeof(AudioClip)) as AudioClip;
        SFXJump[8] = Resources.Load("jump8", typeof(AudioClip)) as AudioClip;
        SFXJump[9] = Resources.Load("jump9", typeof(AudioClip)) as AudioClip;
        SFXCollide = new AudioClip[5];
        SFXCollide[0] = Resources.Load("collide0", typeof(AudioClip)) as AudioClip;
        SFXCollide[1] = Resources.Load("collide1", typeof(AudioClip)) as AudioClip;
        SFXCollide[2] = Resources.Load("collide2", typeof(AudioClip)) as AudioClip;
        SFXCollide[3] = Resources.Load("collide3", typeof(AudioClip)) as AudioClip;
        SFXCollide[4] = Resources.Load("collide4", typeof(AudioClip)) as AudioClip;

    }
    void Update()
    {
		if(hasMicyFinished == true)
		{
            // Each frame closes 10% of the remaining gap to the exit, turns 10 degrees and divides
            // the scale by 1.05, so after 14 frames the sprite is about half size.
            float nX = Mathf.Lerp(transform.position.x, exit.x, 0.1f);
            float nY = Mathf.Lerp(transform.position.y, exit.y, 0.1f);
            transform.position = new Vector3(nX, nY, transform.position.z);
			transform.Rotate(new Vector3(0,0,10));
            float newScaleX = transform.localScale.x/1.05f;
			float newScaleY = transform.localScale.y/1.05f;
			transform.localScale = new Vector3(newScaleX, newScaleY, 1);
		}
    }
    void FixedUpdate()
    {
        // A drop of more than 4 in speed within one physics step counts as a hit: going from 10 to
        // 5.5 gives -4.5 and starts Collide. oldVelocity is refreshed every step, so a slower drop
        // never triggers it.
        if (Mathf.Abs(GetComponent<Rigidbody>().velocity.magnitude) - oldVelocity < -4f && state != AnimState.End)
        {
            StateChange(AnimState.Collide);
        }
        oldVelocity = Mathf.Abs(GetComponent<Rigidbody>().velocity.magnitude);

        switch (state)
        {
            // When the opening clip finishes, StandBy is entered and pm.resumeMicyOnly is called,
            // pairing the pauseMicyOnly made on entering Start.
            case AnimState.Start:
				if (isAnimEnded)
				{
					StateChange(AnimState.StandBy);
                    pm.resumeMicyOnly();
				}
                break;
            case AnimState.StandBy:
			
                break;
            case AnimState.Bored:
                // Bored lasts until the speed goes over 0.5, not until its clip ends.
                if (GetComponent<Rigidbody>().velocity.magnitude > 0.5)
                {
                    StateChange(AnimState.StandBy);
                }
                break;
            case AnimState.Blink:
                if (isAnimEnded)
                {
                    StateChange(AnimState.StandBy);
                }
                break;
            case AnimState.Eat:
                if (isAnimEnded)
                {
                    StateChange(AnimState.StandBy);
                }
                break;
            case AnimState.Jump:
                if (isAnimEnded)
                {
                    StateChange(AnimState.StandBy);
                }
                break;
            case AnimState.Collide:
                if (isAnimEnded)
                {
                    StateChange(AnimState.StandBy);
                }
                break;
            case AnimState.Speed:
                if (Mathf.Abs(GetComponent<Rigidbody>().angularVelocity.z) < rotationSpeed)
                {
                    StateChange(AnimState.StandBy);
                }
                break;
            case AnimState.End:
                if (isAnimEnded)
                {
                    // isAnimEnded is cleared so endOfLevel runs once per completion callback
                    // rather than on every step.
                    gm.endOfLevel(isBonusExit);
					isAnimEnded = false;
                }
                break;
        }

        // This is checked after the switch, so spinning faster than 15 on z overrides Collide or
        // any other state chosen in this step; End is never left this way. While the spin lasts,
        // StateChange runs again on each step.
        if (Mathf.Abs(GetComponent<Rigidbody>().angularVelocity.z) > rotationSpeed && state != AnimState.End)
        {
            StateChange(AnimState.Speed);
        }


        if (state == AnimState.StandBy)
        {
            // Blink fires once randTimer seconds have passed since StandBy began; Blink then
            // returns to StandBy, which draws a new delay.
            if (Time.time - StartTimerBlink > randTimer)
            {
                StateChange(AnimState.Blink);
            }

            // Bored needs 10 unbroken seconds below speed 0.5, and any faster step restarts the
            // count. It is tested after Blink, so it wins when both are due.
            if (GetComponent<Rigidbody>().velocity.magnitude < 0.5)
            {
                if (Time.time - StartTimerBored > 10f)
                {
                    StateChange(AnimState.Bored);
                }
            }
            else
            {
                StartTimerBored = Time.time;
            }
        }
    }

    void StateChange(AnimState newState)
    {
        state = newState;
        // Cleared on each change so that a clip which ended in the previous state can't end the
        // new one at once.
        isAnimEnded = false;
        switch (state)
        {
            case AnimState.Start:
                micySprite.Play(5);
                pm.pauseMicyOnly();
                break;
            case AnimState.StandBy:
                micySprite.Play(1);
                StartTimerBored = Time.time;
                // Random.value is in [0,1], so the delay is 15 to 30 seconds.
                randTimer = (Random.value + 1f) * 15f;
                StartTimerBlink = Time.time;
                break;
            case AnimState.Bored:
                micySprite.Play(3);
                GetComponent<AudioSource>().PlayOneShot(SFXBored);
                break;
            case AnimState.Blink:
                micySprite.Play(0);
                break;
            case AnimState.Eat:
                micySprite.Play(4);
                break;
            case AnimState.Jump:
                micySprite.Play(4);
                // Random.value can be exactly 1; the modulo wraps it to index 0, here and below.
                int jumpRand = (int)(Random.value * 10) % 10;
                GetComponent<AudioSource>().PlayOneShot(SFXJump[jumpRand]);
                break;
            case AnimState.Collide:
                micySprite.Play(2);
                int collideRand = (int)(Random.value * 5) % 5;
                GetComponent<AudioSource>().PlayOneShot(SFXCollide[collideRand]);
                break;
            case AnimState.Speed:
                micySprite.Play(6);
                break;

            case AnimState.End:
                micySprite.Play(5);
				pm.finishForMicy();
				// Starts the exit motion in Update; endLevel sets exit right after this call.
				hasMicyFinished = true;
                break;
        }

    }

    void EndofAnim(tk2dAnimatedSprite sprite, int clipId)
    {
		isAnimEnded = true;
    }

    public void jumpMicy()
    {
        StateChange(AnimState.Jump);
    }
    public void eatMicy()
    {
        StateChange(AnimState.Eat);
    }
    public void endLevel(bool isBonus = false, float exitPositionX = 0f, float exitPositionY = 0f)
    {
        if (isBonus)
        {
            // Only ever set to true here, never back to false.
            isBonusExit = true;
        }
        StateChange(AnimState.End);
        exit = new Vector3(exitPositionX, exitPositionY, 0f);
    }
}
