/*
 * Handles a bullet striking this body part. It passes scaled damage to a DamageManager, plays
 * impact audio and runs the base hit handling. It then applies effects to the parent walk
 * component that depend on the collider's tag. Head hits kill outright and add 10 to both the XP
 * and CLXP prefs, body and arm hits subtract 50 health, and "diemoose" kills and calls
 * killedwrongfunc. Start must run before any hit so that walkScript and damageManage are set.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Hit_Body : AS_BulletHiter
{
    /// <summary>
    /// Suffix is passed unchanged as the last argument of ApplyDamage.
    /// </summary>
    public int Suffix;

    public DamageManager damageManage;

    /// <summary>
    /// Holds the latest RaycastHit so that ApplyHit, which takes no parameters, can read its
    /// collider tag.
    /// </summary>
    private RaycastHit hitcopied;
    private walk walkScript;

    /// <summary>
    /// Scales bullet.Damage; for example, Damage 40 with 1.5 gives 60, and the int cast drops any
    /// fraction.
    /// </summary>
    public float DamageMult = 1;

    private void Start()
    {
        if (damageManage == null)
        {
            // Falls back to the DamageManager on RootObject only when none was assigned.
            damageManage = RootObject.GetComponent<DamageManager>();
        }

        walkScript = GetComponentInParent<walk>();

        // Each Start resets CLXP to 0, so CLXP counts head-shot XP since load while XP keeps
        // accumulating.
        PlayerPrefs.SetInt("CLXP", 0);

    }

    private void ApplyHit()
    {
        if (hitcopied.collider.tag == "hit_head")
        {
            print("HeadShot");
            walkScript.health = 0;
            walkScript.isDead = true;

            walk.fireMissed = true;

            PlayerPrefs.SetInt("XP", PlayerPrefs.GetInt("XP", 0) + 10);
            PlayerPrefs.SetInt("CLXP", PlayerPrefs.GetInt("CLXP") + 10);
            handleShots.HeadShotB = true;

        }
        else if (hitcopied.collider.tag == "hit_body")
        {
            walk.fireMissed = true;
            print("Body Shot");
            // At 100 health, a first hit leaves 50 and sets panic, and a second leaves 0 and sets
            // isDead.
            walkScript.health = walkScript.health - 50;
            print(walkScript.health);

            if (walkScript.health > 0)
            {
                walkScript.panic = true;

                // Slows game time to 70%, both here and on the death branch.
                Time.timeScale = 0.7f;
            }
            else if (walkScript.health == 0)
            {

                walkScript.isDead = true;

                Time.timeScale = 0.7f;
            }
            handleShots.BodyShotB = true;
        }
        else if (hitcopied.collider.tag == "hit_arm")
        {
            handleShots.BodyShotB = true;
            walk.fireMissed = true;
            print("leg Shot");
            walkScript.health = walkScript.health - 50;
            if (walkScript.health > 0)
            {
                walkScript.panic = true;
            }
            else if (walkScript.health == 0)
            {

                walkScript.isDead = true;
            }
        }
        else if (hitcopied.collider.tag == "diemoose")
        {
            walkScript.health = 0;
            walkScript.isDead = true;
            walkScript.killedwrongfunc();
        }
    }

    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        // Distance from the bullet's firing point to the impact, forwarded to ApplyDamage.
        float dist = Vector3.Distance(bullet.pointShoot, hit.point);

        if (damageManage)
        {
            int _Damage = (int)(bullet.Damage * DamageMult);

            damageManage.ApplyDamage(
                       _Damage
                      , bullet.transform.forward * bullet.HitForce
                      , dist
                      , Suffix);
        }

        AddAudio(hit.point);

        base.OnHit(hit, bullet);

        // Store the hit before the tag checks, because ApplyHit reads the collider from hitcopied.
        hitcopied = hit;

        int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);

        // Every case, default included, calls ApplyHit, so the level value does not change the
        // outcome.
        switch (currentLevel)
        {

            case 1:
                {
                    ApplyHit();
                    break;
                }
            case 2:
                {
                    ApplyHit();
                    break;
                }
            default:
                {
                    ApplyHit();
                    break;

                }
        }

    }



}
