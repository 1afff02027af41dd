/*
 * Drives one animal in a hunting level. Every frame it reads the saved scene and level number,
 * runs that level's routine and writes the kill count into the target text. Each routine calls
 * shared helpers in a fixed order: first a missed-shot reaction, then escape or attack distance
 * checks, then one branch chosen from the death, panic or calm state, which sets the clip and
 * NavMeshAgent speed. Outcomes go out through static flags and the static kill counter, which all
 * instances share. Coroutines add the delays before fleeing and before failure is flagged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class walk : MonoBehaviour {

	public Animation anim;
	/// <summary>
	/// Set from outside this class. dead() clears it, so the death branch of a level routine runs
	/// once each time it is set.
	/// </summary>
	public bool isDead;
	/// <summary>
	/// Set from outside this class. While it is true and the animal is not dead, the routines run a
	/// surprised reaction instead of calm movement. dead() clears it.
	/// </summary>
	public bool panic;
	/// <summary>
	/// Phase flag of the freeze-then-flee reaction. When false, the startled clip plays at
	/// near-zero speed. When true (set by delayAnimation or delayTigerAnim), the animal runs.
	/// Within this class only Start sets it back to false.
	/// </summary>
	public bool idle;
	public GameObject complt;
	/// <summary>
	/// Found by name in Start and used as the agent's first destination and as the point Escape
	/// measures against. wolfSurprised repoints it at the dest2 object.
	/// </summary>
	GameObject dest;
	/// <summary>
	/// Flee target after a missed shot, and the point Attackonme measures distance to.
	/// </summary>
	GameObject dest2;
	public static bool isHeadShot = false;
	/// <summary>
	/// Static, so one missed shot makes every instance react. Start resets it.
	/// </summary>
	public static bool fireMissed;
	/// <summary>
	/// Set by killedwrongfunc. firemiss, firemissTiger and the panic and calm branches of level13
	/// and level14 do nothing while it is true.
	/// </summary>
	public static bool killedwrong;
	public static bool LevelCompleted;
	/// <summary>
	/// LevelFailed is raised only at the end of LevelFailedDelay's wait, never directly.
	/// </summary>
	public static bool LevelFailed;
	public bool attackOnbear;
	/// <summary>
	/// Clip name set in the inspector, played by snowLevel8 while calm.
	/// </summary>
	public string IdleAnimation;
	/// <summary>
	/// Shared by all instances. Each instance's Start sets it back to 0. The routines compare it
	/// with the level's kill target after dead() has incremented it.
	/// </summary>
	public static int killed;
	/// <summary>
	/// Only compared with 0 in this class. The calm and missed-shot branches need it above 0.
	/// </summary>
	public float health = 100f;
	public Scorehandler scoreManager;
	public Text target;
	AudioSource audioofAnimal;

	public GameObject collText;


	/// <summary>
	/// Resets per-level state, including statics shared with other instances, and starts the agent
	/// toward dest. timeScale is global and survives scene loads, so the 0 set by killedwrongfunc
	/// or a completed level is undone here.
	/// </summary>
	void Start () 
	{
		collText = GameObject.FindGameObjectWithTag ("coll");
		audioofAnimal = GetComponent<AudioSource> ();
		attackOnbear = false;
		Time.timeScale = 1f;
		dest = GameObject.Find("dest");
		dest2 = GameObject.Find("dest2");
		scoreManager = FindObjectOfType(typeof(Scorehandler)) as Scorehandler;
		// GameObject.Find returns null if no object is named dest, and this line then throws.
		GetComponent<UnityEngine.AI.NavMeshAgent> ().destination = dest.transform.position;
		fireMissed = false;
		killedwrong = false;
		LevelCompleted = false;
		LevelFailed = false;
		idle = false;
		isHeadShot = false;
		panic = false;
		isDead = false;
		health = 100f;
		killed = 0;
	}
	/// <summary>
	/// Runs before Start on first enable and again whenever the component is re-enabled after a
	/// routine disabled it. Time is unfrozen and the outcome flags are cleared, but killed is not
	/// reset.
	/// </summary>
	void OnEnable()
	{
		Time.timeScale = 1f;
		LevelCompleted = false;
		LevelFailed = false;
	}
		
	/// <summary>
	/// Scene 2 selects the snow routines and any other value selects the default ones. CurrentLevel
	/// reads as 1 when the key is missing. A level with no case runs nothing and leaves the text
	/// unchanged. The number after the slash matches the routine's kill target; for example, snow
	/// level 11 shows "1 / 3" after one death.
	/// </summary>
	void Update () 
	{
		if (PlayerPrefs.GetInt ("Scene") == 2) {
			print ("Level2");
			switch (PlayerPrefs.GetInt ("CurrentLevel", 1)) {
			case 1:
				print ("in Switch Level1");
				snowLevel1 ();
				target.text = killed + " / 1"; 
				break;
			case 2:
				snowLevel2 ();
				target.text = killed + " / 2"; 
				break;
			case 3:
				snowLevel3 ();
				target.text = killed + " / 1"; 
				break;
			case 5:
				snowLevel5 ();
				target.text = killed + " / 2"; 
				break;
			case 6:
				snowLevel6 ();
				target.text = killed + " / 1"; 
				break;
			case 8:
				snowLevel8 ();
				target.text = killed + " / 1"; 
				break;
			case 9:
				snowLevel9 ();
				target.text = killed + " / 2"; 
				break;
			case 11:
				snowLevel11 ();
				target.text = killed + " / 3"; 
				break;
			case 12:
				snowLevel12 ();
				target.text = killed + " / 3"; 
				break;
			case 14:
				snowLevel14 ();
				target.text = killed + " / 2"; 
				break;
			case 15:
				snowLevel15 ();
				target.text = killed + " / 3"; 
				break;
			case 17:
				snowLevel17 ();
				target.text = killed + " / 1"; 
				break;
			case 18:
				snowLevel18 ();
				target.text = killed + " / 2"; 
				break;
			case 20:
				snowLevel20 ();
				target.text = killed + " / 3"; 
				break;
			case 21:
				snowLevel21 ();
				target.text = killed + " / 3"; 
				break;
			default:
				break;
			}
		} else {
			switch (PlayerPrefs.GetInt ("CurrentLevel", 1)) {
			case 1:
				level1 ();
				target.text = killed + " / 1"; 
				break;
			case 2:
				level2 ();
				target.text = killed + " / 1"; 
				break;
			case 3:
				level3 ();
				target.text = killed + " / 2"; 
				break;
			case 5:
				level5 ();
				target.text = killed + " / 3"; 
				break;
			case 6:
				level6 ();
				target.text = killed + " / 1"; 
				break;
			case 7:
				level7 ();
				target.text = killed + " / 3"; 
				break;
			case 8:
				level8 ();
				target.text = killed + " / 1"; 
				break;
			case 9:
				level9 ();
				target.text = killed + " / 2"; 
				break;
			case 11:
				level11 ();
				target.text = killed + " / 3"; 
				break;
			case 13:
				level13 ();
				target.text = killed + " / 4"; 
				break;
			case 14:
				level14 ();
				target.text = killed + " / 2"; 
				break;
			case 15:
				level15 ();
				target.text = killed + " / 2"; 
				break;
			case 16:
				level16 ();
				target.text = killed + " / 3"; 
				break;
			case 17:
				level17 ();
				target.text = killed + " / 4"; 
				break;
			case 19:
				level19 ();
				target.text = killed + " / 3"; 
				break;
			case 21:
				level21 ();
				target.text = killed + " / 1"; 
				break;
			}
		}
	}

	/// <summary>
	/// LevelCompleted is set before the switch, so it becomes true even for a level with no case.
	/// There is no default on GetInt here, so a missing key reads as 0 and awards nothing. Only the
	/// default routines call this; the snow routines pass their own amounts straight to
	/// scoreManager.
	/// </summary>
	public void AddScore()
	{
		LevelCompleted = true;
		switch(PlayerPrefs.GetInt ("CurrentLevel")) 
		{
		case 1:
			scoreManager.AddScore (200);
			break;
		case 2:
			scoreManager.AddScore (240);
			break;
		case 3:
			scoreManager.AddScore (260);
			break;
		case 5:
			scoreManager.AddScore (300);
			break;
		case 6:
			scoreManager.AddScore (200);
			break;
		case 7:
			scoreManager.AddScore (200);
			break;
		case 8:
			scoreManager.AddScore (300);
			break;
		case 9:
			scoreManager.AddScore (300);
			break;
		case 11:
			scoreManager.AddScore (300);
			break;
		case 13:
			scoreManager.AddScore (300);
			break;
		case 14:
			scoreManager.AddScore (350);
			break;
		case 15:
			scoreManager.AddScore (300);
			break;
		case 16:
			scoreManager.AddScore (400);
			break;
		case 17:
			scoreManager.AddScore (300);
			break;
		case 19:
			scoreManager.AddScore (400);
			break;
		case 21:
			scoreManager.AddScore (300);
			break;
		}
	}
	/// <summary>
	/// Starts the failure delay while the animal is within 5 units of dest. The routines call it
	/// every frame, so the check runs continuously.
	/// </summary>
	public void Escape()
	{
		if (Vector3.Distance (transform.position, dest.transform.position) < 5f) {
			print ("Escaped");
			StartCoroutine (LevelFailedDelay ());
		}
	}
	/// <summary>
	/// Same check with a 7-unit radius, used by snow levels 8, 9, 14, 15 and 21. It also logs the
	/// distance on every call.
	/// </summary>
	public void EscapeCheeta()
	{
		print(Vector3.Distance (transform.position, dest.transform.position));
		if (Vector3.Distance (transform.position, dest.transform.position) < 7f) {
			print ("Escaped");
			StartCoroutine (LevelFailedDelay ());
		}
	}
	/// <summary>
	/// Within range of dest2, this slows time, plays the given attack clip, sets
	/// gamegenerator.Attack and starts the failure delay. The first branch applies only when
	/// LevelName is 2 and CurrentLevel is not 5, 6 or 7, and uses 4 units. Anything else uses 4.5
	/// units, such as CurrentLevel 6, or any level whose LevelName is not 2.
	/// </summary>
	public void Attackonme(string animation)
	{
		if ((PlayerPrefs.GetInt ("CurrentLevel") != 5 && PlayerPrefs.GetInt ("LevelName") == 2) &&
		    (PlayerPrefs.GetInt ("CurrentLevel") != 6 && PlayerPrefs.GetInt ("LevelName") == 2) &&
		    (PlayerPrefs.GetInt ("CurrentLevel") != 7 && PlayerPrefs.GetInt ("LevelName") == 2)) {
			if (Vector3.Distance (transform.position, dest2.transform.position) < 4f) {
				// Slow motion also slows this clip and the agent, since both run on scaled time.
				Time.timeScale = 0.3f;
				anim.Play (animation);
				print ("Attacking one");
				gamegenerator.Attack = true;
				StartCoroutine (LevelFailedDelay ());
			}
		} else{
			if(Vector3.Distance (transform.position, dest2.transform.position) < 4.5)
			{
				Time.timeScale = 0.3f;
				anim.Play (animation);
				print ("Attacking");
				gamegenerator.Attack = true;
				StartCoroutine (LevelFailedDelay ());
			}
		}

	}
	/// <summary>
	/// Same slow-motion attack, measured against dest within 4 units. attackOnbear then keeps
	/// snowLevel6 from replaying Walk over the attack clip.
	/// </summary>
	public void AttackonBear()
	{
		if (Vector3.Distance (transform.position, dest.transform.position) < 4f) {
			Time.timeScale = 0.3f;
			anim.Play ("Attack");
			print ("Attack beer");
			attackOnbear = true;
			StartCoroutine (LevelFailedDelay ());
		}

	}
	/// <summary>
	/// Two-phase missed-shot reaction. While idle is false, it crossfades to the startled clip at
	/// near-zero speed and starts the 3-second delayAnimation. Once idle is true, it runs at speed
	/// 6. The destination is set to dest2 in both phases. It has no killedwrong check.
	/// </summary>
	public void firemissWolf()
	{
		if (fireMissed && health > 0) {
			GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination (dest2.transform.position);
			if (!idle) {
				anim.CrossFade ("Traping");
				GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 0.0001f;
				// This is called each frame until idle flips, so several delay coroutines can be
				// pending; each of them only sets idle to true.
				StartCoroutine(delayAnimation());
				print ("idle");
			} else if(idle) {
				anim.CrossFade ("Run");
				GetComponent<UnityEngine.AI.NavMeshAgent> ().speed =6;
				print ("fast");
			}
		} 
	}
	/// <summary>
	/// Same two phases, with caller-supplied clip names and the 0.3-second delayTigerAnim. dest2
	/// becomes the destination only during the startled phase, and only if Start found it.
	/// </summary>
	void firemissTiger(string AnimationIdle, string AnimationRun)
	{
		if (fireMissed && health > 0 && !killedwrong) {
			if (!idle) {
				anim.CrossFade (AnimationIdle);
				GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 0.0001f;
				StartCoroutine(delayTigerAnim());
				print ("idle");
				if (dest2 != null) {
					GetComponent<UnityEngine.AI.NavMeshAgent> ().SetDestination (dest2.transform.position);
				}
			} else if (idle) {
				anim.CrossFade (AnimationRun);
				GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 6;
				print ("fast");
			}
		} 
	}
	/// <summary>
	/// Variant with fixed surprised and run_fast clips and a 3-second delay. It is used by snow
	/// levels 1, 2 and 12 and by every default level except 6, 7 and 17.
	/// </summary>
	public void firemiss()
	{
		if (fireMissed && health > 0 && !killedwrong) {
			if (!idle) {
				anim.CrossFade ("surprised");
				GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 0.0001f;
				StartCoroutine(delayAnimation());
				print ("idle");
				if (dest2 != null) {
					GetComponent<UnityEngine.AI.NavMeshAgent> ().SetDestination (dest2.transform.position);
				}
			} else if (idle) {
				anim.CrossFade ("run_fast");
				GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 6;
				print ("fast");
			}
		} 
	}
	/// <summary>
	/// With timeScale 0, agent movement, legacy animation and every WaitForSeconds stop advancing
	/// until Start or OnEnable sets it back to 1.
	/// </summary>
	public void killedwrongfunc()
	{
		killedwrong = true;
		print ("missionFailed");
		Time.timeScale = 0f;	
	}

	/// <summary>
	/// The branches are exclusive and checked in the order death, panic, calm. The calm branch also
	/// needs fireMissed false so it does not override the missed-shot reaction. A single death
	/// completes this level with 100 points.
	/// </summary>
	void snowLevel1()
	{
		print ("Level1 running");
		firemiss ();
		Escape ();
		if (isDead) {
			dead ("death");
			scoreManager.AddScore (100);
			LevelCompleted = true;
			print ("Mission Complete");
		} 
		else if(panic && !isDead) {
			Surprised (4f);
		} 
		else if(health > 0f && !panic &&! fireMissed)  {
			walking (1f);
		}
	}

	/// <summary>
	/// dead() increments killed before this check. The first death makes killed 1 and does nothing
	/// more. The second makes it 2, awards 200 and completes the level.
	/// </summary>
	void snowLevel2()
	{
		firemiss ();
		Escape ();
		if (isDead) {
			dead ("death");
			if (killed == 2) {
				scoreManager.AddScore (200);
				LevelCompleted = true;
				print ("Mission Complete");
			}
		} 
		else if(panic && !isDead) {
			Surprised (4f);
		} 
		else if(health > 0f && !panic && !fireMissed)  {
			walking (1f);
		}
	}

	/// <summary>
	/// While calm, this plays Rest at near-zero speed instead of walking. A missed shot moves it
	/// through End Rest to Run.
	/// </summary>
	void snowLevel3()
	{
		firemissTiger ("End Rest", "Run");
		Escape ();
		if (isDead) {
			dead ("Death");
			print ("Mission Complete");
			scoreManager.AddScore (100);
			LevelCompleted = true;
		} 
		else if(panic && !isDead) {
			TigerSurprised ();
		} 
		else if(health > 0f && !panic && !fireMissed)  {
			anim.Play ("Rest");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 0.0001f;
		}
	}
	/// <summary>
	/// The attack and escape checks both run every frame, and either one reaching its radius starts
	/// the failure delay.
	/// </summary>
	void snowLevel5()
	{
		firemissTiger ("Creep", "Run");
		Escape ();
		Attackonme ("Attack Paw");
		if (isDead) {
			dead ("Death");
			if (killed == 2) {
				scoreManager.AddScore (200);
				LevelCompleted = true;
				print ("Mission Complete");
			}
		} 
		else if(panic && !isDead) {
			TigerSurprised ();
		} 
		else if(health > 0f && !panic && !fireMissed)  {
			anim.Play ("Walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 1f;
		}
	}

	/// <summary>
	/// No escape check, so failure comes only from AttackonBear or Attackonme. The walk branch also
	/// requires attackOnbear to be false.
	/// </summary>
	void snowLevel6()
	{
		firemissTiger ("Creep", "Run");
		AttackonBear ();
		Attackonme ("Attack Paw");
		if (isDead) {
			dead ("Death");
			scoreManager.AddScore (100);
			LevelCompleted = true;
			print ("Mission Complete");
		} 
		else if(panic && !isDead) {
			TigerSurprised ();
		} 
		else if(health > 0f && !panic && !fireMissed && !attackOnbear)  {
			anim.Play ("Walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 2f;
		}
	}

	/// <summary>
	/// Stays in place while calm, playing the inspector-chosen clip, and uses the 7-unit escape
	/// radius.
	/// </summary>
	void snowLevel8()
	{
		firemissTiger ("Idle", "Run");
		EscapeCheeta ();
		Attackonme ("Attack Right Paw");
		if (isDead) {
			dead ("Death 01");
			scoreManager.AddScore (100);
			LevelCompleted = true;
			print ("Mission Complete");
		} 
		else if(panic && !isDead) {
			CheetahSurprised ();
		} 
		else if(health > 0f && !panic && !fireMissed)  {
			anim.Play (IdleAnimation);
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 0.0001f;
		}
	}

	/// <summary>
	/// Here the attack check runs before the missed-shot reaction. Calm movement walks at speed 1,
	/// and completion needs two deaths.
	/// </summary>
	void snowLevel9()
	{
		Attackonme ("Attack Right Paw");
		firemissTiger ("Idle", "Run");
		EscapeCheeta ();
		if (isDead) {
			dead ("Death 01");
			if (killed == 2) {
				scoreManager.AddScore (200);
				LevelCompleted = true;
				print ("Mission Complete");
			}
		} 
		else if(panic && !isDead) {
			CheetahSurprised ();
		} 
		else if(health > 0f && !panic && !fireMissed)  {
			anim.Play ("Walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 1f;
		}
	}

	/// <summary>
	/// Only the death that brings killed to 3 awards 300 and completes the level.
	/// </summary>
	void snowLevel11()
	{
		firemissTiger ("End Rest", "Run");
		Escape ();
		if (isDead) {
			dead ("Death");
			if (killed == 3) {
				scoreManager.AddScore (300);
				LevelCompleted = true;
				print ("Mission Complete");
			}
		} 
		else if(panic && !isDead) {
			TigerSurprised ();
		} 
		else if(health > 0f && !panic && !fireMissed)  {
			anim.Play ("Walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 1f;
		}
	}

	/// <summary>
	/// Surprised(3f) makes the flee phase run at speed 3.
	/// </summary>
	void snowLevel12()
	{
		firemiss ();
		Escape ();
		if (isDead) {
			dead ("death");
			if (killed == 3) {
				scoreManager.AddScore (300);
				LevelCompleted = true;
				print ("Mission Complete");
			}
		} 
		else if(panic && !isDead) {
			Surprised (3f);
		} 
		else if(health > 0f && !panic && !fireMissed)  {
			anim.Play ("walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 2f;
		}
	}

	/// <summary>
	/// Uses the tiger-style missed-shot clips (Creep, Run) with the cheetah panic reaction and the
	/// 7-unit radius.
	/// </summary>
	void snowLevel14()
	{
		firemissTiger("Creep", "Run");
		EscapeCheeta ();
		if (isDead) {
			dead ("Death");
			if (killed == 2) {
				scoreManager.AddScore (200);
				LevelCompleted = true;
				print ("Mission Complete");
			}
		} 
		else if(panic && !isDead) {
			CheetahSurprised ();
		} 
		else if(health > 0f && !panic && !fireMissed)  {
			anim.Play ("Walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 1f;
		}
	}

	/// <summary>
	/// Behaves the same as snowLevel21; both need three deaths.
	/// </summary>
	void snowLevel15()
	{
		firemissTiger("Idle", "Run");
		EscapeCheeta ();
		if (isDead) {
			dead ("Death 01");
			if (killed == 3) {
				scoreManager.AddScore (300);
				LevelCompleted = true;
				print ("Mission Complete");
			}
		} 
		else if(panic && !isDead) {
			CheetahSurprised ();
		} 
		else if(health > 0f && !panic && !fireMissed)  {
			anim.Play ("Walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 1f;
		}
	}

	/// <summary>
	/// Single-kill level with 100 points. Calm walking is faster here, at speed 3.
	/// </summary>
	void snowLevel17()
	{
		firemissTiger("End Rest", "Run");
		Escape ();
		if (isDead) {
			dead ("Death");
			scoreManager.AddScore (100);
			LevelCompleted = true;
			print ("Mission Complete");
		} 
		else if(panic && !isDead) {
			TigerSurprised ();
		} 
		else if(health > 0f && !panic && !fireMissed)  {
			anim.Play ("Walk");
			print ("walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 3f;
		}
	}

	void snowLevel18()
	{
		firemissTiger("End Rest", "Run");
		Escape ();
		if (isDead) {
			dead ("Death");
			if (killed == 2) {
				scoreManager.AddScore (200);
				LevelCompleted = true;
				print ("Mission Complete");
			}
		} 
		else if(panic && !isDead) {
			TigerSurprised ();
		} 
		else if(health > 0f && !panic && !fireMissed)  {
			anim.Play ("Walk");
			print ("walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 3f;
		}
	}

	/// <summary>
	/// Three deaths award 300. Calm walking is at speed 2.
	/// </summary>
	void snowLevel20()
	{
		firemissTiger("End Rest", "Run");
		Escape ();
		if (isDead) {
			dead ("Death");
			if (killed == 3) {
				scoreManager.AddScore (300);
				LevelCompleted = true;
				print ("Mission Complete");
			}
		} 
		else if(panic && !isDead) {
			TigerSurprised ();
		} 
		else if(health > 0f && !panic && !fireMissed)  {
			anim.Play ("Walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 2f;
		}
	}

	void snowLevel21()
	{
		firemissTiger("Idle", "Run");
		EscapeCheeta ();
		if (isDead) {
			dead ("Death 01");
			if (killed == 3) {
				scoreManager.AddScore (300);
				LevelCompleted = true;
				print ("Mission Complete");
			}
		} 
		else if(panic && !isDead) {
			CheetahSurprised ();
		} 
		else if(health > 0f && !panic && !fireMissed)  {
			anim.Play ("Walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 1f;
		}
	}
	/// <summary>
	/// Disabling this component stops Update on this instance, so death, scoring and completion run
	/// once. AddScore gives 200 for level 1.
	/// </summary>
	public void level1()
	{
		firemiss ();
		Escape ();
		if (isDead) {
			dead ("death");
			AddScore ();
			print ("Mission Complete");
			GetComponent<walk> ().enabled = false;
		} 
		else if(panic && !isDead) {
			Surprised (6f);
		} 
		else if(health > 0f && !panic &&! fireMissed)  {
			idleBehave ();
		}
	}
	/// <summary>
	/// Level 2 reuses level 1's behaviour; AddScore awards 240 instead of 200.
	/// </summary>
	public void level2()
	{
		level1 ();
	}

	/// <summary>
	/// Escape is checked only while collDetect.count equals 1. The component is disabled on every
	/// death, but the completion check still runs that frame. Because killed is static, the second
	/// animal's death reaches 2, awards 260 through AddScore and freezes time.
	/// </summary>
	public void level3()
	{
		firemiss ();
		if (collDetect.count == 1) {
			Escape ();
		}
		if (isDead) {
			dead ("death");
			GetComponent<walk> ().enabled = false;
			if (killed == 2) {
				AddScore ();
				print ("Mission Complet");
				Time.timeScale = 0f;
			}
		} 
		else if(panic && !isDead) {
			Surprised (6f);
		} 
		else if(health > 0f && !panic &&! fireMissed) {
			walking (2f);
		}
	}

	/// <summary>
	/// Escape is gated on collDetect.count equal to 3. Completion uses killed &gt;= 3 rather than
	/// equality, and awards 300.
	/// </summary>
	public void level5()
	{
		firemiss ();
		if (collDetect.count == 3) {
			Escape ();
		}
		if (isDead) {
			dead ("death");
			GetComponent<walk> ().enabled = false;
			if (killed >= 3) {
				AddScore ();
				Debug.ClearDeveloperConsole ();
				print("missionComplete");
				Time.timeScale = 0f;
			}
		} 
		else if(panic && !isDead) {
			Surprised (6f);
		} 
		else if(health > 0f && !panic &&! fireMissed) {
			running ();
		}
	}
	/// <summary>
	/// Wolf level with an ungated escape check. The first death completes it, with 200 points.
	/// </summary>
	public void level6()
	{
		firemissWolf ();
		Escape ();
		Attackonme ("Attack Jump");
		if (isDead) {
			dead ("Death01");
			GetComponent<walk> ().enabled = false;
			AddScore ();
			print("missionComplete");
		} 
		else if(panic && !isDead) {
			wolfSurprised ();
		} 
		else if(health > 0f && !panic &&! fireMissed) {
			anim.Play ("Walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 2f;
		}
	}

	/// <summary>
	/// Calm movement is already a run at speed 6. Completion needs three deaths.
	/// </summary>
	public void level7()
	{
		firemissWolf ();
		if (collDetect.count == 1) {
			Escape ();
		}
		Attackonme ("Attack Jump");
		if (isDead) {
			dead ("Death01");
			GetComponent<walk> ().enabled = false;
			if (killed == 3) {
				AddScore ();
				print("missionComplete");
			}
		} 
		else if(panic && !isDead) {
			wolfSurprised ();
		} 
		else if(health > 0f && !panic &&! fireMissed)  {
			anim.Play ("Run");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 6f;
		}
	}

	/// <summary>
	/// While panicking, this also resets the destination to dest2 every frame.
	/// </summary>
	void level8()
	{
		firemiss ();
		Escape ();
		Attackonme ("attack_02");
		if (isDead) {
			dead ("death");
			GetComponent<walk> ().enabled = false;
			AddScore ();
			print("missionComplete");
		} 
		else if(panic && !isDead) {
			Surprised (6f);
			GetComponent<UnityEngine.AI.NavMeshAgent> ().SetDestination (dest2.transform.position);
		} 
		else if(health > 0f && !panic &&! fireMissed)  {
			anim.Play ("walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 2f;
		}
	}

	/// <summary>
	/// The log line prints on every death, but AddScore runs only when killed reaches 2.
	/// </summary>
	public void level9()
	{
		firemiss ();
		if (collDetect.count == 1) {
			Escape ();
		}
		if (isDead) {
			dead ("death");
			GetComponent<walk> ().enabled = false;
			if (killed == 2) {
				AddScore ();
			}
			print("missionComplete");
		} 
		else if(panic && !isDead) {
			Surprised (6f);
		} 
		else if(health > 0f && !panic &&! fireMissed) {
			anim.Play ("walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 2f;
		}
	}

	/// <summary>
	/// The attack check runs before the gated escape check. AddScore needs three deaths.
	/// </summary>
	public void level11()
	{
		firemiss ();
		Attackonme ("attack_01");
		if (collDetect.count == 1) {
			Escape ();
		}
		if (isDead) {
			dead ("death");
			GetComponent<walk> ().enabled = false;
			if (killed == 3) {
				AddScore ();
			}
			print("missionComplete");
		} 
		else if(panic && !isDead) {
			Surprised (6f);
			GetComponent<UnityEngine.AI.NavMeshAgent> ().SetDestination (dest2.transform.position);
		} 
		else if(health > 0f && !panic &&! fireMissed) {
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 1.5f;
			anim.Play ("walk");
		}
	}
	/// <summary>
	/// After a wrong kill, this stops the agent, and a death starts the failure delay. That delay's
	/// wait does not advance while killedwrongfunc's timeScale of 0 holds. Completion needs four
	/// deaths.
	/// </summary>
	public void level13()
	{
		firemiss ();
		if (collDetect.count == 1) {
			Escape ();
		}
		if (isDead) {
			dead ("death");
			GetComponent<walk> ().enabled = false;
			if (killedwrong) {
				StartCoroutine (LevelFailedDelay ());
			}
			if (killed == 4) {
				AddScore ();
				Debug.ClearDeveloperConsole ();
				print("missionComplete");
				Time.timeScale = 0f;
			}
		} 
		else if(panic && !isDead && !killedwrong) {
			Surprised (6f);
		} 
		else if(health > 0f && !panic && !fireMissed && !killedwrong) {
			running ();
		}
		else if(killedwrong) {
			GetComponent<UnityEngine.AI.NavMeshAgent>().Stop ();
		}
	}
	/// <summary>
	/// Uses FoxWalk at speed 1 while calm and a flee speed of 4 in the panic reaction.
	/// </summary>
	public void level14()
	{
		firemiss ();
		if (collDetect.count == 1) {
			Escape ();
		}
		if (isDead) {
			dead ("death");
			GetComponent<walk> ().enabled = false;
			if (killed == 2) {
				AddScore ();
				Debug.ClearDeveloperConsole ();
				print ("missionComplete");
				Time.timeScale = 0f;
			}
		} 
		else if(panic && !isDead && !killedwrong) {
			Surprised (4f);
		} 
		else if(health > 0f && !panic && !fireMissed && !killedwrong) {
			FoxWalk ();
		}
	}
	/// <summary>
	/// Same as level16 except that the kill target here is 2 instead of 3.
	/// </summary>
	void level15()
	{
		firemiss ();
		if (collDetect.count == 1) {
			Escape ();
		}
		Attackonme ("attack_02");
		if (isDead) {
			dead ("death");
			GetComponent<walk> ().enabled = false;
			if (killed == 2) {
				AddScore ();
				print("missionComplete");
			}
		} 
		else if(panic && !isDead) {
			Surprised (6f);
			GetComponent<UnityEngine.AI.NavMeshAgent> ().SetDestination (dest2.transform.position);
		} 
		else if(health > 0f && !panic &&! fireMissed)  {
			anim.Play ("walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 2f;
		}
	}

	void level16()
	{
		firemiss ();
		if (collDetect.count == 1) {
			Escape ();
		}
		Attackonme ("attack_02");
		if (isDead) {
			dead ("death");
			GetComponent<walk> ().enabled = false;
			if (killed == 3) {
				AddScore ();
				print("missionComplete");
			}
		} 
		else if(panic && !isDead) {
			Surprised (6f);
			GetComponent<UnityEngine.AI.NavMeshAgent> ().SetDestination (dest2.transform.position);
		} 
		else if(health > 0f && !panic &&! fireMissed) {
			anim.Play ("walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 2f;
		}
	}

	/// <summary>
	/// Wolf level with an attack check. AddScore needs four deaths.
	/// </summary>
	void level17()
	{
		firemissWolf ();
		Attackonme ("Attack");
		if (collDetect.count == 1) {
			Escape ();
		}
		if (isDead) {
			dead ("Death01");
			GetComponent<walk> ().enabled = false;
			if (killed == 4) {
				AddScore ();
				print("missionComplete");
			}
		} 
		else if(panic && !isDead) {
			wolfSurprised ();
		} 
		else if(health > 0f && !panic &&! fireMissed)  {
			anim.Play ("Walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 2f;
		}
	}

	/// <summary>
	/// The log prints on every death; AddScore with 400 needs three.
	/// </summary>
	void level19()
	{
		firemiss ();
		Attackonme ("attack_01");
		if (collDetect.count == 1) {
			Escape ();
		}
		if (isDead) {
			dead ("death");
			GetComponent<walk> ().enabled = false;
			if (killed == 3) {
				AddScore ();
			}
			print("missionComplete");
		} 
		else if(panic && !isDead) {
			Surprised (6f);
		} 
		else if(health > 0f && !panic &&! fireMissed)  {
			anim.Play ("walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 2f;
		}
	}

	/// <summary>
	/// Single-kill level: any death runs AddScore for 300.
	/// </summary>
	void level21()
	{
		firemiss ();
		if (collDetect.count == 1) {
			Escape ();
		}
		if (isDead) {
			dead ("death");
			GetComponent<walk> ().enabled = false;
			AddScore ();
			print("missionComplete");
		} 
		else if(panic && !isDead) {
			Surprised (6f);
		} 
		else if(health > 0f && !panic &&! fireMissed)  {
			anim.Play ("walk");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 1.5f;
		}
	}
	void FoxRun () 
	{
		anim.Play ("run_fast");
		// AnimationState speed persists, so later plays of run_fast, including from running(),
		// also use 0.8 until it is changed.
		anim ["run_fast"].speed = .8f;
		GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 4f;
	}
	void FoxWalk()
	{
		anim.Play ("walk");
		GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 1f;
	}
	/// <summary>
	/// Plays run_fast at whatever speed its state last had.
	/// </summary>
	void running()
	{
		anim.Play ("run_fast");
		GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 4f;
	}
	void walking(float speed)
	{
		anim.Play ("walk");
		GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = speed;
	}
	/// <summary>
	/// Calm state for levels 1 and 2: the animal stays almost in place.
	/// </summary>
	void idleBehave()
	{
		anim.Play ("idle_02");
		GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 0.0001f;
	}
	/// <summary>
	/// Besides the freeze-then-flee phases, this repoints dest at the dest2 object, so from then on
	/// Escape measures distance to dest2.
	/// </summary>
	void wolfSurprised()
	{
		if (!idle) {
			dest = GameObject.Find ("dest2");
			GetComponent<UnityEngine.AI.NavMeshAgent>().destination = dest.transform.position;
			anim.CrossFade ("Traping");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 0.0001f;
			StartCoroutine(delayAnimation());
			print ("idle");
		} else if(idle) {
			anim.CrossFade ("Run");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 6;
			print ("fast");
		}
	}
	/// <summary>
	/// Same phases as firemiss, without touching the destination. runSpeed sets the flee speed.
	/// </summary>
	void Surprised(float runSpeed)
	{
		if (!idle) {
			anim.CrossFade ("surprised");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 0.0001f;
			StartCoroutine(delayAnimation());
			print ("idle");
		} else if(idle) {
			anim.CrossFade ("run_fast");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = runSpeed;
			print ("fast");
		}
	}
	/// <summary>
	/// The short delay gives only 0.3 seconds of freeze before a run at speed 6.
	/// </summary>
	void CheetahSurprised()
	{
		if (!idle) {
			anim.CrossFade ("Idle");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 0.0001f;
			StartCoroutine(delayTigerAnim());
			print ("idle");
		} else if(idle) {
			anim.CrossFade ("Run");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 6f;
			print ("fast");
		}
	}
	/// <summary>
	/// Creep freeze for 0.3 seconds, then a run at speed 3.
	/// </summary>
	void TigerSurprised()
	{
		if (!idle) {
			anim.CrossFade ("Creep");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 0.0001f;
			StartCoroutine(delayTigerAnim());
			print ("idle");
		} else if(idle) {
			anim.CrossFade ("Run");
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 3f;
			print ("fast");
		}
	}
	/// <summary>
	/// Plays the death sound and clip and halts the agent. It clears isDead and panic so the
	/// callers' death branch does not repeat. killed is incremented before the caller compares it
	/// with the target.
	/// </summary>
	void dead(string animation)
	{
		audioofAnimal.Play ();
		print ("dead funtion Call");
		anim.Play (animation);
		GetComponent<UnityEngine.AI.NavMeshAgent> ().Stop ();
		isDead = false;
		panic = false;
		killed ++;
	}
	IEnumerator SceneDelay()
	{
		// Scaled wait, so it does not finish while timeScale is 0.
		yield return new WaitForSeconds (1f);
		SceneManager.LoadScene("LevelSelection");
	}
	IEnumerator delayAnimation()
	{
		// Three scaled seconds of the startled clip before the flee phase is allowed.
		yield return new WaitForSeconds (3f);
		idle = true;
	}
	IEnumerator delayTigerAnim()
	{
		yield return new WaitForSeconds (0.3f);
		idle = true;
	}
	/// <summary>
	/// Scaled one-second wait. At the attacks' timeScale of 0.3 it lasts about 1 / 0.3 ≈ 3.3 real
	/// seconds.
	/// </summary>
	IEnumerator LevelFailedDelay()
	{
		print ("Failed");
		yield return new WaitForSeconds (1f);
		print ("After Failed");
		LevelFailed = true;
	}
}
