using UnityEngine;

public class playertransform : MonoBehaviour {

	public Transform[] PlayerLocation;
	public Transform player;


	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// level is 1-based: level 1 uses PlayerLocation[0]; 0 or beyond the array length throws.
	/// </summary>
	public void generatePlayer(int level){
		player.transform.position = PlayerLocation[level-1].transform.position;
	}
}
