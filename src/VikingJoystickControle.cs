using System.Collections;
using UnityEngine;
	
public class VikingJoystickControle:MonoBehaviour {
	
	public GameObject parPlayerDeath;
	public bool burningAxe;
	public bool BIGSword;
	public bool AutoAimOn = true;
	public float Gravity = 20.0f;		
	public int meleeDmg = 20;
	public int spinAxeDmg = 200;
	public int hammerDmg = 400;
	private int killCounter = 0;
	private float scorePriorToSpinAxe = 0;
	private int killsNeededToActivateSpinAxe = 2;
	private float spinAxeAnimTime = 2.5f;
	public float attackDistance = 5.0f;
	public float roarDistance = 20.0f;
	public float areaOfEffectDistance = 3.0f;
	private float maxHealth = 100;
	public float health = 100.0f;
	private GameObject healthGui;
	private HealthScript healthScript;
		
	private bool attacking = false;
	private bool isRoaring = false;
	public bool isAxeSpinning = false;
	public float autoAttackAngle = 120.0f;
	public float autoAttackDistance = 5.0f;
	private GuiBlood GBlood;
	private GameObject[] bloodGameObject;
	
	public Joystick moveJoystick;

	public Transform cameraPivot;

	public Transform cameraTransform;

	public float speed;

	private float initSpeed ;

	public Transform thisTransform;

	public CharacterController character;
	
	public Vector3 movement;
	public Vector2 absJoyPos;
	
	public Vector2 camRotation;
	private Vector3 horizontalVelocity;
	
	private GameObject closestEnemy;

	public GameObject[] enemies;


	private AttackButton  meleeButton;
	private AttackButton  roarButton;
	private ScoreScript scoreScript;
	private ComboCounter comboCounter;

	private float distanceToChosenTarget = 0.0f;
	
	public AudioClip audioBlood ;
	public AudioClip audioAxeSwing ;
	public AudioClip audioRoundSwing ;
	public AudioClip audioRoar ;
	public AudioClip audioHammer ;
	public AudioClip audioTramble ;
	
	
	public AudioSource audioSourceSwing = new AudioSource();
	public AudioSource audioSourceWeapon = new AudioSource();
	public AudioSource audioSourcePickUp = new AudioSource();
	
	private GameObject scoreObject;
	
	private GameObject roundAxeButtonGameObject;
	private AttackButton attackRoundAxeButtonScript;
	private bool dead=false;
	//blood link
	private GameObject bloodLink;
	private Transform MySelf;
	public Camera Cam;
	private Vector3 ground;
	
	private bool isHammerAttacking = false;
	public Object  HammerBang ;
	public Object  Tramble ;
	private bool isTrambleAttacking = false;
	
	public GameObject Hammer;
	public GameObject Axe;
	public GameObject Flame;
	public GameObject BigSword;
	public GameObject Fire;
		public GameObject FireTrail;
	
	
	// Powerups
	public AudioClip  audioPickup ;
	public AudioClip  audioPickupCha ;
	
	void Awake() {
		#if !UNITY_EDITOR
		iPhoneKeyboard.autorotateToLandscapeLeft = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		#endif
		
		comboCounter = ((ComboCounter)FindObjectOfType (typeof(ComboCounter)));
		scoreObject =  GameObject.FindGameObjectWithTag("score");
		scoreScript =  (ScoreScript)scoreObject.GetComponent(typeof(ScoreScript)); 
		meleeButton  = (AttackButton) GameObject.FindGameObjectWithTag("GuiMelee").GetComponent(typeof(AttackButton));
		roarButton   = (AttackButton) GameObject.FindGameObjectWithTag("GuiRoar").GetComponent(typeof(AttackButton));
		healthGui =   GameObject.FindGameObjectWithTag("health");
		bloodGameObject = GameObject.FindGameObjectsWithTag("blood");
		
		enemies =	GameObject.FindGameObjectsWithTag("Enemy");
		roundAxeButtonGameObject =   GameObject.FindGameObjectWithTag("GuiRoundAxe");
		attackRoundAxeButtonScript  = (AttackButton) roundAxeButtonGameObject.GetComponent(typeof(AttackButton));
	}
	
	void Start() 
	{
		healthScript  = (HealthScript) healthGui.gameObject.GetComponent(typeof(HealthScript));
		
		initSpeed = speed;
		MySelf = transform;
		
		healthScript.updateHealth(health);
		
		if(bloodGameObject != null)
		{
			foreach (GameObject bloodObject in bloodGameObject)
			{
				GBlood = bloodObject.GetComponent("GuiBlood") as GuiBlood;
				GBlood.Hit(health);
				
			}	
		}
		
		if(burningAxe)
		{
			meleeDmg = 500;
			spinAxeDmg = 1000;
		}
		if(BIGSword)
		{
			attackDistance = 15.0f;
			autoAttackAngle = 120.0f;
			autoAttackDistance = 10.0f;
			areaOfEffectDistance = 15.0f;
		}

	}
	
	
	
	
	private void ChangeWeapon(){
		//Trying to change the weapon
		if(burningAxe){
			meleeDmg = 500;
			spinAxeDmg = 1000;
		}//fi
		if(BIGSword){
			attackDistance = 15.0f;
			autoAttackAngle = 120.0f;
			autoAttackDistance = 10.0f;
			areaOfEffectDistance = 15.0f;
			}//fi
		
		if(!BIGSword && !burningAxe)
			{
			meleeDmg = 20;
			spinAxeDmg = 200;
			attackDistance = 5.0f;
			autoAttackAngle = 120.0f;
			autoAttackDistance = 5.0f;
			areaOfEffectDistance = 3.0f;
				scoreScript.isPowerUpSpawnsEnabled = true;
				scoreScript.StartPowerSpawn();
			}
	}//end FN
	
	void Update () {
		FindPlayerInput ();
		
		
		if(isAxeSpinning){
			if(!animation.IsPlaying("round")){ // if animation finished, call calcNewScore -> calculate new score with combo
				isAxeSpinning = false;
				calcNewScore();
			}else{
				processSpinAxeDmg();
			}
		}else if(isHammerAttacking){
			if(!animation.IsPlaying("hammer")){
				Hammer.active =false;
				Axe.active = true;
				isHammerAttacking = false;
				scoreScript.isPowerUpSpawnsEnabled = true;
				scoreScript.StartPowerSpawn();
				calcNewScore();
			}else{
				processHammerDmg();
			}//if
		}else if(isTrambleAttacking){
			
			if(!animation.IsPlaying("tramble"))
			{
				isTrambleAttacking =false;
				thisTransform.localScale = new Vector3(1.0f,1.0f,1.0f);
				speed = initSpeed;
				scoreScript.isPowerUpSpawnsEnabled = true;
				scoreScript.StartPowerSpawn();
				calcNewScore();
			}else{
				processTrambleDmg();
			
			}//if

		}//fi
	}//end FN
	
	
	
	public void updateListOfEnemies(){
		enemies = null;
		distanceToChosenTarget = 0.0f;
		closestEnemy = null;
		enemies =	GameObject.FindGameObjectsWithTag("Enemy");	
	}
	
	public void Hit(float power){
		
		// Hit from enemy
		if(!isHammerAttacking && !isTrambleAttacking && !isAxeSpinning){
			
			health -= power;
			healthScript.updateHealth(health);
			
			
			if(bloodGameObject != null)
			{
				foreach (GameObject bloodObject in bloodGameObject)
				{
					if(bloodObject != null)			
					{
						GBlood = bloodObject.GetComponent("GuiBlood") as GuiBlood;
						GBlood.Hit(health);
					}
				}	
		}
			
			
			if(health <= 0)
				{
					if(!dead)
					{
						dead = true;
						StopAllCoroutines();
						removeMe();
					}
				}
		}//fi
		
		
	}
	void FaceMovementDirection() 
	{
		horizontalVelocity = character.velocity;
		horizontalVelocity.y = 0;
		

		if(!attacking)
		{
			if(horizontalVelocity.magnitude > 0.1)
			{
				animation.CrossFade("walk");
				thisTransform.forward = horizontalVelocity.normalized;
			}
			else
			{
				animation.CrossFade("idle");
			}
			
		}
		else
		{
			if(horizontalVelocity.magnitude > 0.1)
			{
				thisTransform.forward = horizontalVelocity.normalized;
			}
		}
		
		if(AutoAimOn){
			if(closestEnemy == null){
				closestEnemy = getEnemyTarget(autoAttackDistance, autoAttackAngle, enemies);
			}else{
				
				if(!tjeckWithinDistance(closestEnemy , autoAttackDistance)){
					closestEnemy = null;
					distanceToChosenTarget = 0.0f;
				}else if(!tjeckWithinView(closestEnemy , autoAttackAngle)){
					closestEnemy = null;
					distanceToChosenTarget = 0.0f;
				}//if
			}//if
			
		if(closestEnemy != null){
				thisTransform.forward = (closestEnemy.transform.position-transform.position);
				
		}//if	
			
		}
	}//end FN
	
	private GameObject getEnemyTarget(float autoAttackDistance, float autoAttackAngle, GameObject[] enemyList)
	{
		GameObject tmpEnemy = null;
		float tmpDistance = 0.0f;

		foreach (GameObject tmpEnemyv1 in enemyList)
		{
			if(tmpEnemyv1 != null){
				
							if(tjeckWithinDistance(tmpEnemyv1,autoAttackDistance) && tjeckWithinView(tmpEnemyv1, autoAttackAngle)){
				
						if(distanceToChosenTarget == 0.0f){ 
							tmpEnemy = tmpEnemyv1;
							tmpDistance = Vector3.Distance(thisTransform.position, tmpEnemy.transform.position);
							distanceToChosenTarget = tmpDistance;
						}else{
							tmpDistance = Vector3.Distance(thisTransform.position, tmpEnemyv1.transform.position);
							if(tmpDistance < distanceToChosenTarget){
								tmpEnemy = tmpEnemyv1;
								distanceToChosenTarget = tmpDistance;
								
							}//if	
						}//if		
				}//if	
			}//if

		}//for
		
		return tmpEnemy;
		
	}//end FN
	
	
	private void FindPlayerInput () {
		
		if(!isHammerAttacking)
		{
		movement = cameraTransform.TransformDirection(new Vector3(moveJoystick.position.x, 0, moveJoystick.position.y));
		movement.y = 0;
		movement.Normalize();
		movement *= speed;
		movement += Physics.gravity;
		movement *= Time.deltaTime;
		
		character.Move(movement);
		
		FaceMovementDirection();
		}else{
			FaceMovementDirection();

			}
	
	}
	public void Attack(string attackType, float animaTime)
	{
		animation.Play(attackType);
		attacking = true;
		
		if(attackType == "melee")
		{		
			if(closestEnemy != null){
				if(Vector3.Distance(transform.position,closestEnemy.transform.position) < attackDistance)
				{
				
					SimpleAiMunk script2  = (SimpleAiMunk) closestEnemy.GetComponent(typeof(SimpleAiMunk));
					SimpleAiMunk otherScript2;
					Vector3 LastEnemyClose = closestEnemy.transform.position;
					foreach (GameObject enemy in enemies)
					{
						if((closestEnemy != null) && (enemy != null) && (!enemy.Equals(closestEnemy)) && (Vector3.Distance(closestEnemy.transform.position,enemy.transform.position) < areaOfEffectDistance))
						{
							if(tjeckWithinDistance(enemy,areaOfEffectDistance) && tjeckWithinView(enemy, autoAttackAngle))
							{
								otherScript2 = (SimpleAiMunk) enemy.GetComponent(typeof(SimpleAiMunk));
								if(otherScript2.takeDmg(meleeDmg))
								{
										LastEnemyClose = enemy.transform.position;
										updateKillCounter(LastEnemyClose);
								}
							}					
						}					
					}//for
						playVikingSound(audioSourceWeapon, audioBlood, true);
					if(script2.takeDmg(meleeDmg)){				
							updateKillCounter(LastEnemyClose);
						}
				}
			}else{
				playVikingSound(audioSourceSwing, audioAxeSwing, true);
			}//if	
		
		}
		else if(attackType == "round")
		{
			playVikingSound(audioSourceSwing, audioRoundSwing, false);
			isAxeSpinning = true;
			
			attackRoundAxeButtonScript.StopAllCoroutines();
			scorePriorToSpinAxe = scoreScript.score;
			meleeButton.makeUnresponsive(spinAxeAnimTime, false);
			roarButton.makeUnresponsive(spinAxeAnimTime, false);
		}
		else if(attackType == "roar")
		{
			playVikingSound(audioSourceWeapon, audioRoar,true);
			float _gui_reco_melee = 0.3f;
						
			updateListOfEnemies();
				isRoaring = true;
			speed = 15;
			SimpleAiMunk script;
			foreach(GameObject enemy in enemies)
			{
				if(enemy != null)
				{
					if(Vector3.Distance(transform.position,enemy.transform.position)< roarDistance )
					{
						script = (SimpleAiMunk) enemy.GetComponent(typeof(SimpleAiMunk));
						script.StartEscaping();			
					}//if
				}//if
			}//foreach
			meleeButton.makeUnresponsive(_gui_reco_melee, false);
			attackRoundAxeButtonScript.makeUnresponsive(_gui_reco_melee, true);
		}
			else if(attackType == "hammer")
		{ 
			scorePriorToSpinAxe = scoreScript.score;
			float _gui_reco_hammer = 1.6f;
			isHammerAttacking = true;
			Instantiate(HammerBang,this.transform.position,Quaternion.identity);
			
			meleeButton.makeUnresponsive(_gui_reco_hammer, false);
			attackRoundAxeButtonScript.makeUnresponsive(_gui_reco_hammer, true);
			roarButton.makeUnresponsive(_gui_reco_hammer, false);
		}
		else if(attackType == "tramble")
		{
			scorePriorToSpinAxe = scoreScript.score;
			float _gui_reco_tramble = 5.0f;
			
			playVikingSound(audioSourceWeapon, audioTramble,true);
			
			thisTransform.localScale = new Vector3(1.5f,1.5f,1.5f);
			
			isTrambleAttacking = true;
			bloodLink = Instantiate(Tramble,new Vector3(MySelf.position.x,MySelf.position.y+1,MySelf.position.z),Quaternion.identity) as GameObject;
			bloodLink.transform.parent = MySelf;
			meleeButton.makeUnresponsive(_gui_reco_tramble, false);
			attackRoundAxeButtonScript.makeUnresponsive(_gui_reco_tramble, true);
			roarButton.makeUnresponsive(_gui_reco_tramble, false);
		}
		
		StartCoroutine(Wait(animaTime));
	}//end FN
	
	
	private void updateKillCounter(Vector3 recentHitPosition){
		if(killCounter+1 >= killsNeededToActivateSpinAxe){
			attackRoundAxeButtonScript.StopAllCoroutines();
			attackRoundAxeButtonScript.makeVisible();
			killCounter = 0;
			
				//Viking should have the possibility to spin his axe around.
		}else{
		killCounter++;
		}//if
	}//FN
	
	
		//AI resources
	private bool tjeckWithinView(GameObject enemy, float attackAngle ){
		float chosenEnemyAngle = Vector3.Angle(thisTransform.forward,(enemy.transform.position-thisTransform.position));
			
			if(Mathf.Abs(chosenEnemyAngle) < attackAngle){
				return true;
			}else{
				return false;
			}//if
	}//end FN
	
	private bool tjeckWithinDistance(GameObject enemy, float attackDistance ){
			float chosenEnemyDistance = Vector3.Distance(thisTransform.position,enemy.transform.position);
			
			if(chosenEnemyDistance < attackDistance){
				return true;
			}else{
				return false;
			}//if
	}//end FN
	
	private void processSpinAxeDmg(){
		foreach (GameObject enemy in enemies)
		{
						if(enemy != null){
				SimpleAiMunk script2  = (SimpleAiMunk) enemy.GetComponent(typeof(SimpleAiMunk));
				if(script2 != null)
				{
							bool tmpTakeDmg = false;
							if(tjeckWithinDistance(enemy,5)){
								tmpTakeDmg = script2.takeDmg(spinAxeDmg);
								playVikingSound(audioSourceWeapon, audioBlood, false);
								if(tmpTakeDmg){		
									killCounter++;
									comboCounter.UpdateCounter(killCounter);
								}//if
							}//if
				}//if
			}//if	
		}//for
		
	}//end FN
	
	private void processHammerDmg(){
		Hammer.active =true;
		Axe.active = false;
		foreach (GameObject enemy in enemies)
		{
			if(enemy != null){
				SimpleAiMunk script2  = (SimpleAiMunk) enemy.GetComponent(typeof(SimpleAiMunk));
				if(script2 != null)
				{
					bool tmpTakeDmg = false;
					if(tjeckWithinDistance(enemy,15)){
						tmpTakeDmg = script2.takeDmg(hammerDmg);
						playVikingSound(audioSourceSwing, audioBlood, false);
						if(tmpTakeDmg){		
							killCounter++;
							comboCounter.UpdateCounter(killCounter);
						}//if
						
					}//if
				}//if
			}//if	
		}//for
		
	}//end FN
	
	private void processTrambleDmg(){
		speed = 5;
		foreach (GameObject enemy in enemies)
		{
			if(enemy != null){
				SimpleAiMunk script2  = (SimpleAiMunk) enemy.GetComponent(typeof(SimpleAiMunk));
				if(script2 != null)
				{
					bool tmpTakeDmg = false;
					if(tjeckWithinDistance(enemy,3)){
						tmpTakeDmg = script2.takeDmg(hammerDmg);
						playVikingSound(audioSourceSwing, audioBlood, false);
						if(tmpTakeDmg){		
							killCounter++;
							comboCounter.UpdateCounter(killCounter);
						}//if
						
					}//if
				}//if
			}//if	
		}//for
		
	}//end FN
	
	
	private void calcNewScore()
	{
		float scoreFromLastUsedAbilety = (scoreScript.score - scorePriorToSpinAxe);
		
		float tmpNewScore = scoreFromLastUsedAbilety * killCounter;
	
		
		comboCounter.finalize(scoreFromLastUsedAbilety , tmpNewScore);
		
		
		if(killCounter >=1 ){	
				scoreScript.updateScore((tmpNewScore-scoreFromLastUsedAbilety));	
		}//if
		
		
		killCounter = 0;
		scorePriorToSpinAxe = 0;
	}
	// Creates a timer which run serially after the action and used to stop the action after some seconds
	IEnumerator Wait(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		if(!(waitTime < 1 && isAxeSpinning))
		{			
			attacking = false;
		}
		if(isRoaring){
			speed = initSpeed;
			isRoaring = false;
		}
	}// end Wait 
	
	void OnTriggerEnter (Collider Other) {
		// Hit from arrow
		if(!isHammerAttacking && !isTrambleAttacking && !isAxeSpinning && Other.gameObject.GetComponent(typeof(Arrow)))		
		{
			Hit(1.5f);
			bloodLink = Instantiate(ResourceLoader.AnimationBlood,new Vector3(MySelf.position.x,MySelf.position.y+1,MySelf.position.z),Quaternion.identity) as GameObject;
			bloodLink.transform.parent = MySelf;
			
				
		}
		if(Other.gameObject.GetComponent(typeof(SpecialPower)) != null)
		{
			playVikingSound(audioSourcePickUp, audioPickup, true);
			SpecialPower tempPower = (SpecialPower) Other.gameObject.GetComponent(typeof(SpecialPower));
			
			if(tempPower.chosenPower == SpecialPower.powerType.Hammer){
				//activate hamer button
				GameObject hammerButtonGameObject =   GameObject.FindGameObjectWithTag("GuiHammer");
				AttackButton hammerButtonScript  = (AttackButton) hammerButtonGameObject.GetComponent(typeof(AttackButton));
				hammerButtonScript.thisObj.Visible = true;
				tempPower.destroyMe();
			}//if

			if(tempPower.chosenPower == SpecialPower.powerType.Tramble){
				//activate tramble button
				GameObject trambleButtonGameObject =   GameObject.FindGameObjectWithTag("GuiTramble");
				AttackButton trambleButtonScript  = (AttackButton) trambleButtonGameObject.GetComponent(typeof(AttackButton));
				trambleButtonScript.thisObj.Visible = true;
				tempPower.destroyMe();
			}//if
			
			
				if(tempPower.chosenPower == SpecialPower.powerType.Sword){
				BigSword.active = true;
				Axe.active = false;
				BIGSword = true;
				tempPower.destroyMe();
				ChangeWeapon();
					StopCoroutine("weaponWait");
					StartCoroutine("weaponWait", 10.0f);
			}//if
			
			if(tempPower.chosenPower == SpecialPower.powerType.Axe){
				Flame.active = true;
					Fire.active = true;
					FireTrail.active = true;
					burningAxe = true;
				tempPower.destroyMe();
				ChangeWeapon();
					StopCoroutine("weaponWait");
					StartCoroutine("weaponWait", 10.0f);
			}//if
			
			
		}//if
		
		if(Other.gameObject.GetComponent(typeof(healthItem)) != null)
		{
			if(health < maxHealth)
				{
				playVikingSound(audioSourcePickUp, audioPickup, true);
					healthItem hI = (healthItem) Other.gameObject.GetComponent(typeof(healthItem));
				health += hI.power;
				
				if(health > maxHealth)
					health = maxHealth;
				
				hI.Remove();
				
				}
		healthScript.updateHealth(health);	
			
		}//if
		if(Other.gameObject.GetComponent(typeof(skullItem)) != null)
		{
		playVikingSound(audioSourcePickUp, audioPickupCha, true);
			skullItem sI = (skullItem) Other.gameObject.GetComponent(typeof(skullItem));
		scoreScript.updateScore(sI.power);
		
		
		sI.Remove();
		}//if
	}//FN
	
	
	IEnumerator weaponWait(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
			BigSword.active = false;
			Flame.active = false;
			Fire.active = false;
		FireTrail.active = false;
			Axe.active = true;
			burningAxe = false;
			BIGSword = false;
			ChangeWeapon();
	}
	public void removeMe()
	{
		scoreScript.setFinalScore();
		Instantiate(parPlayerDeath,transform.position,Quaternion.identity);	
		ground  = new Vector3(transform.position.x,0.0f,transform.position.z);		
		Instantiate(Resources.Load("ParticleFX/BloodSplat"),ground,Quaternion.identity);	
		Delete ();
	}//FN	
	
	void Delete (){
		Destroy(this.gameObject);
	}//FN
	
	public bool Dead{
		get { return dead;}
	}
	
	private void playVikingSound(AudioSource thisAudioSource, AudioClip thisAudioClip, bool isInterruptable){
			
		if(!thisAudioSource.isPlaying || isInterruptable){
			thisAudioSource.clip = thisAudioClip;
			thisAudioSource.Play();
		}//if
	}//end FN
}
