/*
 * Spawns a deathTouch projectile as a child of the caster, 0.24 units along its facing, and
 * credits the player with its kills.
 */
using UnityEngine;

public class DeathTouchAility : Ability
{
    public Projectile deathTouch;
    protected override void doAbility()
    {
        Projectile dTouch = Instantiate(deathTouch, transform);
        dTouch.transform.position += transform.right * 0.24f;
        dTouch.player = player;
    }
}
