/*
 * Spawns a Frost damage zone as a child of the caster, half a unit ahead along its facing, and
 * credits the player with its kills.
 */
using UnityEngine;

public class BlizzardAbility : Ability
{
    public PassThroughDamager Frost;
    protected override void doAbility()
    {
        PassThroughDamager frost = Instantiate(Frost, transform);
        frost.transform.position = transform.position + (transform.right * 0.5f);
        frost.player = player;
    }
}
