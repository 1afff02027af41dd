// Stand-in for the sniper-shooting kit's bullet, hit target and damage scripts: own code written
// from what the game calls, compiled into Assembly-CSharp as the kit's scripts are in Unity.
using UnityEngine;

/// <summary>A part of a target that the kit's bullet can hit.</summary>
public class AS_BulletHiter : MonoBehaviour
{
    public GameObject RootObject;
    public AudioClip[] Sounds;

    /// <summary>The kit's bullet calls this on every hitter of the collider it strikes.</summary>
    public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
    }

    /// <summary>Plays one of the hit sounds where the bullet struck.</summary>
    public void AddAudio(Vector3 point)
    {
        AudioSource source = (RootObject ? RootObject : gameObject).GetComponent<AudioSource>();
        if (source && Sounds.Length > 0)
        {
            source.PlayOneShot(Sounds[Random.Range(0, Sounds.Length)]);
        }
    }
}

/// <summary>The rifle's bullet: where it was shot from and what it carries.</summary>
public class AS_Bullet : MonoBehaviour
{
    public Vector3 pointShoot;
    public int Damage = 35;
    public float HitForce = 100;

    /// <summary>Strikes a collider and hands the hit to its hitters.</summary>
    public void Hit(Collider target)
    {
        RaycastHit hit = new RaycastHit { collider = target, point = target.transform.position };
        foreach (AS_BulletHiter hiter in target.GetComponents<AS_BulletHiter>())
        {
            hiter.OnHit(hit, this);
        }
    }
}

/// <summary>Takes damage off the health of the animal it sits on, kept in Health_defined.</summary>
public class DamageManager : MonoBehaviour
{
    public void ApplyDamage(int damage, Vector3 velocity, float distance, int suffix)
    {
        Health_defined health = GetComponent<Health_defined>();
        if (health)
        {
            health.Health -= damage;
        }
    }
}
