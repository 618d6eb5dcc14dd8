/*
 * Spawns a pass-through damager parented here and assigns it the player.
 */
using UnityEngine;

public class WaveAbility : Ability
{
    public PassThroughDamager Wave;
    protected override void doAbility()
    {
        PassThroughDamager wave = Instantiate(Wave, transform);
        wave.player = player;
    }
}
