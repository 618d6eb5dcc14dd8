/*
 * Spawns a gas damage zone as a child of the caster and credits the player with its kills.
 */
using UnityEngine;

public class GasAbility : Ability
{
    public PassThroughDamager Gas;
    protected override void doAbility()
    {
        PassThroughDamager gas = Instantiate(Gas, transform);
        gas.player = player;
        
    }
}
