/*
 * Each frame, plays AnimationName while the attached Health_defined reports positive health; once
 * health drops to zero or below, plays DeathAnimation, stops the NavMeshAgent and adds one to
 * ResultHandler.FPS_kill.
 */
using UnityEngine;
using UnityEngine.AI;

public class AnimateObjects : MonoBehaviour {

    public Animation anim;
    public string AnimationName;
    public Health_defined health;
    public string DeathAnimation;
    public bool hit, dead;

    // Use this for initialization
    void Start () {
        health = this.GetComponent<Health_defined>();
    }
	
    // Update is called once per frame
    void Update () {
        if(health.Health > 0)
        {
            anim.Play(AnimationName);
        }
        else{
            // The dead flag makes the death steps, including the kill count, run once per object.
            if(dead == false)
            {
                anim.Play(DeathAnimation);
                gameObject.GetComponent<NavMeshAgent>().Stop();
                ResultHandler.FPS_kill += 1;
                dead = true;
            }
        }
    }
}
