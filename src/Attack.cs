/*
 * Each frame, while this object's health is positive and otherObject is within Distance of
 * CurrentObject, swaps the AnimateObjects clip to AttackAnimation, halves Time.timeScale,
 * optionally stops the NavMeshAgent and sets ResultHandler.FPS_Attack.
 */
using UnityEngine;
using UnityEngine.AI;

public class Attack : MonoBehaviour {

    public GameObject CurrentObject, otherObject;
    public string AttackAnimation;
    public float Distance;
    public bool StopAtAttack;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (GetComponent<Health_defined>().Health > 0 && Vector3.Distance(CurrentObject.transform.position, otherObject.transform.position) <= Distance)
        { 
            // Time.timeScale is global, so this slows the whole scene, not only this object.
            Time.timeScale = 0.5f;
            gameObject.GetComponent<AnimateObjects>().AnimationName = AttackAnimation;
            if(StopAtAttack)
            {
                GetComponent<NavMeshAgent>().Stop();
            }
            ResultHandler.FPS_Attack = true;
        }
	}
}
