/*
 * Replays the clip named AnimationName on the Animal component every frame.
 */
using UnityEngine;


public class AnimateObject : MonoBehaviour {


    public  string AnimationName;
    public  Animation Animal;


    void Start () {

    }
    
    void Update () {
        Animal.Play(AnimationName);
    }
}
