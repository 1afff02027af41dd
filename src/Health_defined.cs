using UnityEngine;

public class Health_defined : MonoBehaviour 
{	
	/// <summary>
	/// Static, so every character with this component shares one flag.
	/// </summary>
	public static bool DamageHandler=false;
	public float Health = 100;
    public float damage;
	
	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
