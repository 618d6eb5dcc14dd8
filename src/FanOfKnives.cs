/*
 * Fires 24 knife projectiles from the caster in a full circle, each turned 15 degrees from the
 * last, from 0 to 345.
 */
using UnityEngine;

public class FanOfKnives : Ability
{
    public Projectile knive;
    protected override void doAbility()
    {
        for(int i = 0; i < 24; i++)
        {
            Projectile tempKnive = Instantiate(knive, transform);
            tempKnive.player = player;
            tempKnive.GetComponent<Rigidbody2D>().SetRotation(i * 15);
        }
    }
}
