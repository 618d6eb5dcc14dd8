/*
 * Spawns a fire trail generator as a child of the caster, 0.24 units ahead, so it moves with the
 * caster.
 */
using UnityEngine;

public class FireTrailAbility : Ability
{
    public FireTrailGenerator fire;
    protected override void doAbility()
    {
        FireTrailGenerator tempFire = Instantiate(fire, transform);
        tempFire.player = player;
        tempFire.transform.position += transform.right * 0.24f;
    }
}
