/*
 * Runs one enemy unit, or a cow or box pickup, through a small state machine picked by the public
 * AttackMunk, AttackKnight, AttackArcher, fenris, isCow and isBox flags. Start caches the player,
 * the score object and seven escape points, then picks speed, damage and starting state. Each
 * frame Update runs the steps for the current state: distance() refreshes the flat distance to the
 * player, Attack or escape moves through ProcessMovement with raycast obstacle avoidance, and
 * ProcessAnimation plays clips, deals melee hits or fires arrows. Hits come in through takeDmg,
 * whose DeathCheck can switch the unit to escape or remove it. removeMe drops effects, bonus and
 * score, then DeathScene plays a death clip before the body sinks and is destroyed.
 */
using UnityEngine;
using System.Collections;
using System;

public class SimpleAiMunk : MonoBehaviour
{

    /// <summary>
    /// Start overwrites this with the object tagged Viking, so a value set in the Inspector is not
    /// kept.
    /// </summary>
    public GameObject objPlayer;
    
    /// <summary>
    /// Every attacking kind uses attackMunk, not just munks; idleMunk is only for units with no
    /// attack flag.
    /// </summary>
    enum State { attackMunk, idleMunk, escape, Yield, dead, sinking }
    
    public float points = 1;
    
    private State state;

    /// <summary>
    /// With the default values, a non-knight that takes 20 damage drops from 50 to 30 and
    /// DeathCheck sends it into escape.
    /// </summary>
    public float health = 50;
    public float escapeHealth = 30;

    /// <summary>
    /// Set in Start from the attack flag and left at 0 if no flag is set; bullRunCheck swaps it
    /// with bullRunMoveSpeed.
    /// </summary>
    float moveSpeed;
    /// <summary>
    /// Flat XZ distance to the player, refreshed by distance() only while calcDistance is true;
    /// Attack and ProcessAnimation compare it against 2.5, 8 and 24.
    /// </summary>
    float distanceBet;

    public AudioClip aghhh;
    public AudioClip aghhh2;
    public AudioClip aghhh3;
    public AudioClip aghhh4;
    public AudioClip aghhh5;
    public AudioClip aghhh6;
    public AudioClip hit; 
    /// <summary>
    /// Filled from the six public clips at the end of Start; takeDmg and StartEscaping pick one at
    /// random.
    /// </summary>
    private  AudioClip[] hurtAudio = new AudioClip[6];
    
    public bool AttackMunk;
    public bool AttackKnight;
	public bool AttackArcher;
	public bool fenris;
    public bool calcDistance = true;
    public bool canPathfind = true;
    public bool isAnimated = true;

    public bool isBox;

    GameObject scoreGui;
    ScoreScript myScoreScript;
     
    public Rigidbody arrow;
    public Rigidbody projectile;
    public Transform bow;

    /// <summary>
    /// Found by the tags Escape01 to Escape07 in Start; distanceEsc reads all seven positions, so
    /// each tag must exist in the scene.
    /// </summary>
    GameObject[] escapePoints = new GameObject[7];

    private Transform Mesh;

    float distanceBetE01;
    float distanceBetE02;
    float distanceBetE03;
    float distanceBetE04;
    float distanceBetE05;
    float distanceBetE06;
    float distanceBetE07;
    float initialMoveSpeed;
    float bullRunMoveSpeed;
    float startHealth;
    float dmg;
	
	/// <summary>
	/// While true, ProcessMovement walks toward newVectorAfterChangeOfOrientation instead of aiming
	/// at its target.
	/// </summary>
	bool orientationChanged;
    bool isBullrunning;
	public bool canCharge;

    Vector3 ground;

    Vector3 newVectorAfterChangeOfOrientation;

    Vector2 E01Vect2;
    Vector2 E02Vect2;
    Vector2 E03Vect2;
    Vector2 E04Vect2;
    Vector2 E05Vect2;
    Vector2 E06Vect2;
    Vector2 E07Vect2;

    GameObject bloodLink;
    
    GameObject bloodplane;
    GameObject bloodSplat;
    
    float pitchTone;

    public AudioSource audioSourceVoice;
    public AudioSource audioSourceWeapon;

    Transform MySelf;

    /// <summary>
    /// Latched on the first distanceEsc call so the escape point is chosen only once; this class
    /// never clears it.
    /// </summary>
    bool escapeFound; 

    GameObject currentEscapePoint;

    VikingJoystickControle vikingControlScript;

    ResourceLoader Loader;

    /// <summary>
    /// DeathScene maps this value to one of four death clips.
    /// </summary>
    private float deathScene;

    /// <summary>
    /// Set by DeathScene; removeMe checks it so a second removal does not drop bonus, blood or
    /// score again.
    /// </summary>
    public bool playingDeath;
    public bool isCow;

    public GameObject bonus;

    public CowSpawnPoint cowSpawn;
    private CowSpawnPointController cowController;

    

    void Start()
    {
        // The int overload of Random.Range excludes its maximum, so this gives 1, 2, 3 or 4.
        deathScene = UnityEngine.Random.Range(1, 5);
        this.objPlayer = GameObject.FindWithTag("Viking");
       
        // The flags are tested in this order, so a unit with several set takes the first match;
        // with none set, moveSpeed and dmg stay 0.
        if (AttackKnight)
        {
            this.moveSpeed = UnityEngine.Random.Range(6f, 7f); // knight speed
            dmg = 4f;
        }
        else if (AttackMunk)
        {
            this.moveSpeed = UnityEngine.Random.Range(4f, 5f); // munk speed
            dmg = 2.5f;
        }
        else if (AttackArcher)
        {
            this.moveSpeed = UnityEngine.Random.Range(6f, 8f);
            dmg = 1.5f;
        }
		else if (fenris)
		{
			this.moveSpeed = UnityEngine.Random.Range(8f, 9f);
			dmg = 3f;
		}
        // Kept so bullRunCheck and StartEscaping can return to normal speed after a charge.
        initialMoveSpeed = moveSpeed;
        bullRunMoveSpeed = UnityEngine.Random.Range(10f, 11f);


        this.scoreGui = GameObject.FindGameObjectWithTag("score");

        if (this.scoreGui != null)
        {
            this.myScoreScript = scoreGui.GetComponent(typeof(ScoreScript)) as ScoreScript;
        }

        bloodplane = GameObject.FindGameObjectWithTag("bloodplane");

        if (!isCow)
        {
            if (objPlayer != null)
            {
                this.vikingControlScript = objPlayer.GetComponent(typeof(VikingJoystickControle)) as VikingJoystickControle;

				// Taken before any damage so DeathCheck can compare current health with the
				// starting value.
				startHealth = health;

                // Per-unit voice pitch, applied before each hurt or yield clip so units of the
                // same kind sound different.
                this.pitchTone = UnityEngine.Random.Range(0.8f, 1.3f);

                //Update state depending on attackMunk or idleMunk
                this.MySelf = this.transform;
                if (this.AttackMunk)
                    state = State.attackMunk;
                if(this.AttackArcher)
                    state = State.attackMunk;
                if (this.fenris)
                    state = State.attackMunk;
                if (this.AttackKnight)
                    state = State.attackMunk;
                if (!this.AttackMunk && !this.AttackKnight && !this.AttackArcher && !this.fenris)
                    state = State.idleMunk;

                escapePoints[0] = GameObject.FindWithTag("Escape01");
                escapePoints[1] = GameObject.FindWithTag("Escape02");
                escapePoints[2] = GameObject.FindWithTag("Escape03");
                escapePoints[3] = GameObject.FindWithTag("Escape04");
                escapePoints[4] = GameObject.FindWithTag("Escape05");
                escapePoints[5] = GameObject.FindWithTag("Escape06");
                escapePoints[6] = GameObject.FindWithTag("Escape07");

                // ProcessAnimation hides this child's renderer beyond 24 units; if the child is
                // not found, Mesh stays null and the toggling is skipped.
                if (this.AttackKnight)
                {
                    this.Mesh = MySelf.FindChild("knight");
                }
                if (this.AttackMunk)
                {
                    this.Mesh = MySelf.FindChild("munk");
                }
                if (this.AttackArcher)
                {
                    this.Mesh = MySelf.FindChild("archer");
                }
				if (this.fenris)
				{
					this.Mesh = MySelf.FindChild("fenrisulv01");
				}
            }
        }
        else if (objPlayer != null && isCow)
        {
                this.scoreGui = GameObject.FindGameObjectWithTag("score");
                // Cows take the spawn controller from the score object so takeDmg can report the
                // despawn.
                cowController = scoreGui.GetComponent(typeof(CowSpawnPointController)) as CowSpawnPointController;
        }
        else if (objPlayer != null && isBox)
        {
            this.scoreGui = GameObject.FindGameObjectWithTag("score");
        }


        // Charging knights roll for a charge every 5 seconds after a 10-second delay;
        // StartEscaping cancels the repeats.
        if (canCharge && this.AttackKnight)
            InvokeRepeating("bullRunCheck", 10.0f, 5f);

        //Add all sound clips to the array
        hurtAudio[0] = aghhh;
        hurtAudio[1] = aghhh2;
        hurtAudio[2] = aghhh3;
        hurtAudio[3] = aghhh4;
        hurtAudio[4] = aghhh5;
        hurtAudio[5] = aghhh6; 

    }

    void Update()
    {   
        
        if (!isCow && !isBox)
        {
            if (objPlayer != null)
            {
                if (this.state == State.Yield)
                {
                    // Yield keeps the unit pinned to the ground in the hurt pose while DeathCheck
                    // re-evaluates health each frame.
                    DeathCheck();
                    animation.CrossFade("hurt");
                    //Lock my position to the ground (y position)  
                    MySelf.position = new Vector3(MySelf.position.x, 0, MySelf.position.z);
                    this.rigidbody.Sleep();
                }
                else if (this.state == State.attackMunk && !this.AttackArcher)
                {
                    // Attack moves using last frame's distanceBet, then distance() refreshes it
                    // for ProcessAnimation.
                    Attack();
                    distance();
                    ProcessAnimation();
                }
                else if (this.state == State.attackMunk && this.AttackArcher)
                {
                    Attack();
                    distance();
                    ProcessAnimation();
                }
                else if (this.state == State.attackMunk && this.fenris)
                {
                    Attack();
                    distance();
                    ProcessAnimation();
                }
                else if (this.state == State.idleMunk)
                {
                    //Force stay 
                    distance();
                    ProcessAnimation();
                }
                else if (this.state == State.escape)
                {
                    //Check for fenris if he is in escape state, change back to attack
                    if (this.fenris)
                        this.state = State.attackMunk;

                    // distanceEsc chooses the target only once; escape() then steers toward it
                    // every frame.
                    distanceEsc();
                    escape();
                    ProcessAnimation();

                }

            }
            else if(state != State.dead && state != State.sinking)
            {
                // Without a player, living units stop and idle, while dead and sinking units keep
                // their death or sink motion.
                this.rigidbody.Sleep();
                animation.Play("idle");
            }
            if (this.state == State.sinking)
            {
                // Lowers the body 0.75 units per second; WaitToSink destroys it 2 seconds after
                // this state starts, about 1.5 units down.
                MySelf.Translate(new Vector3(0, -0.75f, 0) * Time.deltaTime);
            }
        }
    }

    /// <summary>
    /// Moves toward the player until inside the stop range (2.5 units for melee, 8 for archers),
    /// otherwise halts the rigidbody. Every branch pins y to 0 so physics cannot lift or drop the
    /// unit. At exactly 8 units an archer still moves, because the moving branch is tested first.
    /// </summary>
    void Attack()
    {
        //Check distance, adjust, stop Rigidbody, lock rotations y&z
        if (!AttackArcher && distanceBet >= 2.5f)  
        {
            ProcessMovement(objPlayer);
            MySelf.position = new Vector3(MySelf.position.x, 0, MySelf.position.z);

        }
        else if (this.AttackArcher && distanceBet >= 8f)
        {
            ProcessMovement(objPlayer);
            MySelf.position = new Vector3(MySelf.position.x, 0, MySelf.position.z);

        }
        else if (this.AttackArcher && distanceBet <= 8f)
        {
            // Once in range the archer stops and faces the player, so arrows fired in
            // ProcessAnimation leave along that heading.
            this.rigidbody.Sleep();
            MySelf.position = new Vector3(MySelf.position.x, 0, MySelf.position.z);
            MySelf.LookAt(objPlayer.transform.position);
        }

        else
        {
            this.rigidbody.Sleep();
            MySelf.position = new Vector3(MySelf.position.x, 0, MySelf.position.z);
        }
    
}

    /// <summary>
    /// Steers toward gotoObject with simple avoidance. A 1-unit forward ray looks for colliders
    /// whose name contains obstacle; on such a hit, getNewDirection turns the unit and the unit
    /// walks to a point 2 units along the new heading before aiming at the target again. A hit on
    /// any other collider neither turns nor moves the unit that frame. An idle unit does not move,
    /// but switches to attack when the player is 2 to 8 units away (8 to 20 for archers).
    /// </summary>
    void ProcessMovement(GameObject gotoObject)
    {
        if (this.state != State.idleMunk)
        {
            //Ray casting
            float distanceOfRay = 1.0f;
            float distanceOfRayNewDir = 2.0f;
            if (orientationChanged == true)
            {
                // The detour point counts as reached only when both x and z are within 0.5 units;
                // until then the unit walks forward on the heading getNewDirection left it facing.
                if ( Mathf.Abs(MySelf.position.x - newVectorAfterChangeOfOrientation.x) < 0.5 )
                {
                    if ( Mathf.Abs(MySelf.position.z - newVectorAfterChangeOfOrientation.z) < 0.5)
                    {
                        orientationChanged = false;
                    }else
                        MySelf.Translate(Vector3.forward * moveSpeed * Time.deltaTime, Space.Self);
                }else
                    MySelf.Translate(Vector3.forward * moveSpeed * Time.deltaTime , Space.Self);
            }
            else{
                RaycastHit hit = tjeckForIntersection(distanceOfRay);
                if (hit.collider != null)
                {
                    if ( hit.collider.name.IndexOf("obstacle") != -1)
                    {
                        orientationChanged = true;
                        newVectorAfterChangeOfOrientation = getNewDirection(distanceOfRayNewDir);
                    }           
                }
                else
                {
                    MySelf.LookAt(gotoObject.transform.position);

                    MySelf.Translate(Vector3.forward * moveSpeed * Time.deltaTime , Space.Self);
                }
            }
        }
        else if (!this.AttackArcher && distanceBet >= 2f && distanceBet <= 8f)
        {
            state = State.attackMunk;
        }
        else if(this.AttackArcher && distanceBet >= 8f && distanceBet <= 20f)
        {
            state = State.attackMunk;
        }
    }

    /// <summary>
    /// Called every 5 seconds. When not charging, Range(1, 3) gives 1 or 2, so there is a 1-in-2
    /// chance of switching to bullRunMoveSpeed. When charging, the next call ends the charge, so
    /// each charge lasts 5 seconds.
    /// </summary>
    private void bullRunCheck()
    {
        if (!this.isBullrunning)
        {
            int i = UnityEngine.Random.Range(1, 3); // Bull running chance
            if (i == 1)
            {
                this.moveSpeed = this.bullRunMoveSpeed;
                this.isBullrunning = true;
            }
        }
        else
        {
            isBullrunning = false;
            this.moveSpeed = this.initialMoveSpeed;
        }
    }
    
    /// <summary>
    /// Returns a default RaycastHit with a null collider when pathfinding is off or nothing lies
    /// within distanceOfRay; callers treat that as a clear path.
    /// </summary>
    private RaycastHit tjeckForIntersection(float distanceOfRay)
    {
        RaycastHit hit = new RaycastHit();


        if (this.canPathfind)
        {
            Physics.Raycast(new Ray(MySelf.position, MySelf.forward), out hit, distanceOfRay);
        }
        return hit;
    }

    private Vector3 getNewDirection(float distanceOfRay)
    {
        // The unit is left rotated to the chosen heading, because ProcessMovement then moves it
        // forward in local space.
        Vector3 newDirection = new Vector3();

        // Turns 30 degrees at a time until the 2 unit ray is free of obstacles. If all twelve
        // headings are blocked, the unit stays where it is.
        for (int turn = 0; turn < 12; turn++)
        {
            MySelf.Rotate(MySelf.up, 30f, Space.Self);
            //Check rotation
            RaycastHit hit = tjeckForIntersection(distanceOfRay);
            if (hit.collider != null)
            {
                if (hit.collider.name.IndexOf("obstacle") != -1)
                {
                    continue;
                }else{
                     // A collider that is not an obstacle also counts as a free heading.
                     newDirection = MySelf.position + MySelf.forward * distanceOfRay;
                    return newDirection;
                }
            }
            else
            {
                //Get position
                newDirection = MySelf.position + MySelf.forward * distanceOfRay;
                return newDirection;
            }
        }
        // After twelve 30-degree turns the unit faces its original heading again, and since it is
        // already within 0.5 units of this point, ProcessMovement clears orientationChanged on the
        // next frame.
        return MySelf.position;
    }

    //Calc distance between objects to navigate and find a good escape point or attack state
    void distance()
    {
        // When calcDistance is false, distanceBet keeps its previous value (0 before any update),
        // and every range check uses that.
        if (calcDistance)
        {
            float MySelfX = this.MySelf.position.x;
            float MySelfZ = this.MySelf.position.z;
            Vector2 npc = new Vector2(MySelfX, MySelfZ);

            float objectX = objPlayer.transform.position.x;
            float objectZ = objPlayer.transform.position.z;
            Vector2 player = new Vector2(objectX, objectZ);

            // Height is ignored, so a player above or below the unit still counts as close.
            distanceBet = Vector2.Distance(npc, player);

        }
    }

    void distanceEsc()
    {
        if (!escapeFound)
        {
            escapeFound = true;
            
            float x = escapePoints[0].transform.position.x;
            float z = escapePoints[0].transform.position.z;
            E01Vect2 = new Vector2(x,z);

            float x2 = escapePoints[1].transform.position.x;
            float z2 = escapePoints[1].transform.position.z;
            E02Vect2 = new Vector2(x2, z2);

            float x3 = escapePoints[2].transform.position.x;
            float z3 = escapePoints[2].transform.position.z;
            E03Vect2 = new Vector2(x3, z3);

            float x4 = escapePoints[3].transform.position.x;
            float z4 = escapePoints[3].transform.position.z;
            E04Vect2 = new Vector2(x4, z4);

            float x5 = escapePoints[4].transform.position.x;
            float z5 = escapePoints[4].transform.position.z;
            E05Vect2 = new Vector2(x5, z5);

            float x6 = escapePoints[5].transform.position.x;
            float z6 = escapePoints[5].transform.position.z;
            E06Vect2 = new Vector2(x6, z6);

            float x7 = escapePoints[6].transform.position.x;
            float z7 = escapePoints[6].transform.position.z;
            E07Vect2 = new Vector2(x7, z7);
            
            float MySelfX = this.MySelf.position.x;
            float MySelfZ = this.MySelf.position.z;
            Vector2 npc = new Vector2(MySelfX, MySelfZ);
            

            distanceBetE01 = Vector2.Distance(E01Vect2, npc);
            distanceBetE02 = Vector2.Distance(E02Vect2, npc);
            distanceBetE03 = Vector2.Distance(E03Vect2, npc);
            distanceBetE04 = Vector2.Distance(E04Vect2, npc);
            distanceBetE05 = Vector2.Distance(E05Vect2, npc);
            distanceBetE06 = Vector2.Distance(E06Vect2, npc);
            distanceBetE07 = Vector2.Distance(E07Vect2, npc);

            // This default is always overwritten by the chain below.
            currentEscapePoint = escapePoints[0];

            // Only a point strictly nearer than all six others that also passes getRelativePos is
            // taken. If the nearest point fails that test, or two points tie, no other point can
            // be strictly nearest, so the final else picks Escape07. Example: with the second
            // point nearest but returning false, every test fails and Escape07 is used.
            if (distanceBetE01 < distanceBetE02 && distanceBetE01 < distanceBetE03 && distanceBetE01 < distanceBetE04 &&
                distanceBetE01 < distanceBetE05 && distanceBetE01 < distanceBetE06 && distanceBetE01 < distanceBetE07 && getRelativePos(escapePoints[0]))
            {
                currentEscapePoint = escapePoints[0];                
            }
            else if(distanceBetE02 < distanceBetE01 && distanceBetE02 < distanceBetE03 && distanceBetE02 < distanceBetE04 &&
                distanceBetE02 < distanceBetE05 && distanceBetE02 < distanceBetE06 && distanceBetE02 < distanceBetE07 && getRelativePos(escapePoints[1]))
            {
                currentEscapePoint = escapePoints[1];                
            }
            else if(distanceBetE03 < distanceBetE01 && distanceBetE03 < distanceBetE02 && distanceBetE03 < distanceBetE04 &&
            distanceBetE03 < distanceBetE05 && distanceBetE03 < distanceBetE06 && distanceBetE03 < distanceBetE07 && getRelativePos(escapePoints[2]))
            {
                currentEscapePoint = escapePoints[2];                
            }
            else if(distanceBetE04 < distanceBetE01 && distanceBetE04 < distanceBetE03 && distanceBetE04 < distanceBetE02 && 
            distanceBetE04 < distanceBetE05 && distanceBetE04 < distanceBetE06 && distanceBetE04 < distanceBetE07 && getRelativePos(escapePoints[3]))
            {
                currentEscapePoint = escapePoints[3];                
            }
            else if(distanceBetE05 < distanceBetE01 && distanceBetE05 < distanceBetE03 && distanceBetE05 < distanceBetE04 && 
            distanceBetE05 < distanceBetE02 && distanceBetE05 < distanceBetE06 && distanceBetE05 < distanceBetE07 && getRelativePos(escapePoints[4]))
            {
                currentEscapePoint = escapePoints[4];                
            }            
            else if(distanceBetE06 < distanceBetE01 && distanceBetE06 < distanceBetE03 && distanceBetE06 < distanceBetE04 && 
            distanceBetE06 < distanceBetE05 && distanceBetE06 < distanceBetE02 && distanceBetE06 < distanceBetE07 && getRelativePos(escapePoints[5]))
            {
                currentEscapePoint = escapePoints[5];
            }
            else
            {
                currentEscapePoint = escapePoints[6]; 
            }
        }
    }

    void BleedingMunk()
    {
        // Spawns 1 unit above the unit and is parented to it, so the blood follows while the unit
        // moves.
        bloodLink = Instantiate(ResourceLoader.AnimationBlood, new Vector3(this.MySelf.position.x, (this.MySelf.position.y + 1), this.MySelf.position.z), Quaternion.identity) as GameObject;

        bloodLink.transform.parent = MySelf;
    }

    /// <summary>
    /// Dot product of this unit's facing with the unit vector from the escape point to the player.
    /// Example: facing +z with the player 5 units past the point along +z gives 1, so true; a
    /// perpendicular result of 0 counts as false.
    /// </summary>
    bool getRelativePos(GameObject _object)
    {
        Vector3 targetDir = objPlayer.transform.position - _object.transform.position;
        Vector3 targetNormalized = targetDir.normalized;
        float result = Vector3.Dot(this.gameObject.transform.forward, targetNormalized );

        if (result > 0)
            return true; // target is in front of Player
        else
            return false; // target is behind Player
    }

    void escape()
    {
        ProcessMovement(currentEscapePoint);
    }

    //Detects which animations are playing for the NPC's
    void ProcessAnimation()
    {
        if (this.isAnimated)
        {
            // Within 24 units the mesh is shown and clips follow the state; beyond that the mesh
            // is hidden and animation is stopped and rewound.
            if (distanceBet < 24f)
            {
                if (Mesh)
                    Mesh.renderer.enabled = true;
                //Not in escape state, check AttackMunk and at distance
                if (!this.AttackArcher && this.state == State.attackMunk)
                {
                    if (distanceBet >= 2.5f && !animation.IsPlaying("walk"))
                        animation.CrossFade("walk");
                    //check for distance <= 2.5f play attack animation + default idle
                    if (distanceBet < 2.5 && !animation.IsPlaying("attack") && !vikingControlScript.isAxeSpinning)
                    {
                        animation["attack"].wrapMode = WrapMode.Once;
                        animation.Play("attack");  
                        
                        vikingControlScript.Hit(this.dmg);

                        playNPCSound(audioSourceWeapon, hit, false);
                    }
                }
                //is archer and in attack state
                if (this.AttackArcher && this.state == State.attackMunk)
                {
                    if (distanceBet >= 8f && !animation.IsPlaying("walk"))
                        animation.CrossFade("walk");
                    //check for distance <= 8f play attack animation + default idle
                    if (distanceBet < 8f && !animation.IsPlaying("attack") && !vikingControlScript.isAxeSpinning)
                    {
                        animation["attack"].wrapMode = WrapMode.Once;
                        animation.Play("attack");

                        //Arrow spawn
                        arrow = Instantiate(projectile, new Vector3(this.bow.transform.position.x, 2f, this.bow.transform.position.z), transform.rotation) as Rigidbody;
                        arrow.velocity = transform.TransformDirection(Vector3.forward * 30.0f);

                        playNPCSound(audioSourceWeapon, hit, false);
                        
                    }
                }
                //is this an escape state
                if (this.state == State.escape)
                {
                    //is Knight
                    if (this.AttackKnight)
                    {
                        if (!animation.IsPlaying("walk"))
                            animation.CrossFade("walk");
                    }
                    else
                    {
                        if (!animation.IsPlaying("escape"))
                            animation.CrossFade("escape");
                    }
                }
                //set idle animation
                if (this.state == State.idleMunk && !animation.IsPlaying("idle"))
                {
                    // The crossfade, the ground lock and the rigidbody sleep run only when idle
                    // isn't already playing.
                    animation.CrossFade("idle");
                    //Lock my position to the ground (y position)  
                    MySelf.position = new Vector3(MySelf.position.x, 0f, MySelf.position.z);
                    this.rigidbody.Sleep();

                }
            }
            else
            {
                if (Mesh)
                    Mesh.renderer.enabled = false;
                animation.Stop();
                //Rewind sto start anim 
                animation.Rewind();
            }
        }
    }

    //Damaging the enemies
    public bool takeDmg(int amount) //amount of dmg
    {
        health -= amount;

        //Play different random clips on hit and escape animation
        if (!this.isCow && !this.isBox)
        {
            // The int Range excludes its maximum, so the index is 0 to 5.
            AudioClip clip = hurtAudio[UnityEngine.Random.Range(0, hurtAudio.Length)];

            audioSourceVoice.pitch = pitchTone;
            playNPCSound(audioSourceVoice, clip, false);

            animation.Play("hurt");
            BleedingMunk();

            if (DeathCheck())
                return true;
            else
                return false;
        }
        else if(isBox)
        {
            removeMe();
            return false;
        }
        else
        {
            // The cow tells its controller and frees its spawn point before removeMe destroys it.
            cowController.deSpawn();
            cowSpawn.vacate();
            removeMe();
            return false;
        }

    }

    void OnTriggerEnter(Collider other)
    {
        // Only escaping units leave at the woods, scoring 0 points under the Escaped label.
        // Destroy is deferred to the end of the frame, so the list update below still runs.
        if (other.CompareTag("woods") && this.state == State.escape)
        {
            myScoreScript.updateScore(0, "Escaped");
            Destroy(gameObject);
            vikingControlScript.updateListOfEnemies();
            
        }
    }

    void OnCollisionEnter(Collision other)
    {
        //If box collides with trees
        if (other.collider.CompareTag("woods") && this.isBox)
        {
            // A box that reaches the woods turns power-up spawning back on and starts it before
            // being destroyed.
            myScoreScript.isPowerUpSpawnsEnabled = true;
            myScoreScript.StartPowerSpawn();
            Destroy(gameObject);
            vikingControlScript.updateListOfEnemies();
        }
    }

    //Called on by bow controller
    public void StartEscaping()
    {
        if (!this.isCow)
        {
            //play a random yield sound and let animation for hurt play when health is in range
            AudioClip clip = hurtAudio[UnityEngine.Random.Range(0, hurtAudio.Length)];
            audioSourceVoice.pitch = pitchTone;
            playNPCSound(audioSourceVoice, clip, false);

            state = State.escape;
            this.canCharge = false;
            this.isBullrunning = false;
            this.CancelInvoke();
            this.moveSpeed = this.initialMoveSpeed;
        }
    }

    /// <summary>
    /// The tests run in order, and the escape test comes last, so it overrides the attack reset.
    /// With the default values a non-knight at 30 or less flees; knights never escape from here. At
    /// 0 or less the unit is removed and true is returned.
    /// </summary>
    bool DeathCheck()
    {
        if (health <= 0)
        {
            //call the remove function and update points for enemy type in score controller
            state = State.dead;
            removeMe();
            return true;
        }
        if (health >= startHealth && this.AttackMunk)
        {
            state = State.attackMunk;
        }
        if (health <= escapeHealth && !this.AttackKnight)
        {
            state = State.escape;
        }
		return false;
    }

    /// <summary>
    /// Coroutine that puts the unit back into attack after waitTime seconds.
    /// </summary>
    IEnumerator Wait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        state = State.attackMunk;
    }

    public void removeMe()
    {
        if (isCow)
        {
            ground = new Vector3(this.transform.position.x, 0, this.transform.position.z);
            bloodSplat = Instantiate(ResourceLoader.BloodSplat, ground, Quaternion.identity) as GameObject;
            
            if (bloodplane)
            {
                bloodSplat.transform.parent = bloodplane.transform;
            }
                                                                                                                    
            Instantiate(bonus, new Vector3(this.transform.position.x, 1, this.transform.position.z), Quaternion.identity);
            Destroy(gameObject);

            if (myScoreScript)
            {
                myScoreScript.updateScore(points, "Animal");
            }
        }
        if (isBox)
        {
            ground = new Vector3(this.transform.position.x, 0, this.transform.position.z);

            Instantiate(bonus, new Vector3(this.transform.position.x, 1, this.transform.position.z), bonus.transform.rotation);
            Destroy(gameObject);

        }else if(!isCow && !isBox)
        {
            // Each branch is guarded by playingDeath, which DeathScene sets. That is why a knight
            // or archer does not also fall into the final else branch after its own branch has
            // run. Munks and units with no flag reach the Other branch, which drops no bonus.
            if (this.AttackKnight && !this.playingDeath)
            {
                ground = new Vector3(MySelf.position.x, 0, MySelf.position.z);
                //Instantiate Blood shootout variation for Knight
                bloodSplat = Instantiate(ResourceLoader.BloodSplat, ground, Quaternion.identity) as GameObject;
                bloodSplat.transform.parent = bloodplane.transform;
                myScoreScript.updateScore(points, "AttackKnight");
                this.tag = "deadenemy";

                Instantiate(bonus, new Vector3(this.transform.position.x, 1, this.transform.position.z), bonus.transform.rotation);

                DeathScene();
            }
            if (AttackArcher && !this.playingDeath)
            {
                ground = new Vector3(MySelf.position.x, 0, MySelf.position.z);
                Instantiate(ResourceLoader.Death, ground, Quaternion.identity);
                bloodSplat = Instantiate(ResourceLoader.BloodSplat, ground, Quaternion.identity) as GameObject;
                bloodSplat.transform.parent = bloodplane.transform;
                Instantiate(bonus, new Vector3(this.transform.position.x, 1, this.transform.position.z), bonus.transform.rotation);
                myScoreScript.updateScore(points, "Archer");
                this.tag = "deadenemy";
                DeathScene();
            }
			if (fenris)
			{
				if (!this.playingDeath)
				{
					ground = new Vector3(MySelf.position.x, 0, MySelf.position.z);
					Instantiate(ResourceLoader.Death, ground, Quaternion.identity);
					bloodSplat = Instantiate(ResourceLoader.BloodSplat, ground, Quaternion.identity) as GameObject;
					bloodSplat.transform.parent = bloodplane.transform;
                    Instantiate(bonus, new Vector3(this.transform.position.x, 1, this.transform.position.z), bonus.transform.rotation);
					myScoreScript.updateScore(points, "Fenris");
					this.tag = "deadenemy";
					DeathScene();
				}
			}
			else if(!this.playingDeath)
            {
                ground = new Vector3(MySelf.position.x, 0, MySelf.position.z);

				Instantiate(ResourceLoader.Death, ground, Quaternion.identity);                         
                bloodSplat = Instantiate(ResourceLoader.BloodSplat, ground, Quaternion.identity) as GameObject;
                bloodSplat.transform.parent = bloodplane.transform;
                myScoreScript.updateScore(points, "Other");
                this.tag = "deadenemy";
                DeathScene();
            }

            // Runs on every call for regular units, even when playingDeath skipped the drops.
            vikingControlScript.updateListOfEnemies();            
        }
    }

    /// <summary>
    /// fenris keeps its colliders and always plays death01. Other units lose every collider so they
    /// stop blocking and being hit, then play the clip picked by deathScene: 1 death01, 2 death04,
    /// 3 death03, 4 death02. After 4 seconds the unit starts sinking.
    /// </summary>
    void DeathScene()
    {
		if (this.fenris)
		{
			this.animation.Play("death01");
		}
		else
		{
			//Remove collider
			Component[] colliders = gameObject.GetComponents(typeof(Collider));
			foreach (Component c in colliders)
			{
				Destroy(c);
			}
			if (deathScene == 1)
				this.animation.Play("death01");
			if (deathScene == 2)
				this.animation.Play("death04");
			if (deathScene == 3)
				this.animation.Play("death03");
			if (deathScene == 4)
				this.animation.Play("death02");
		}
        playingDeath = true;
        StartCoroutine(WaitToSink(4.0f));
    }

    /// <summary>
    /// A clip already playing is not cut off unless isInterruptable; every call in this class
    /// passes false, so overlapping sounds are dropped.
    /// </summary>
    void playNPCSound(AudioSource thisAudioSource, AudioClip thisAudioClip, bool isInterruptable)
    {
        if (!thisAudioSource.isPlaying || isInterruptable)
        {
            thisAudioSource.clip = thisAudioClip;
            thisAudioSource.Play();
        }
    }

    IEnumerator WaitToSink(float time)
    {
        yield return new WaitForSeconds(time);
        state = State.sinking;
        // The 2-second delay gives Update's sinking step time to lower the body before it is
        // removed.
        Destroy(gameObject, 2);
    }

}
