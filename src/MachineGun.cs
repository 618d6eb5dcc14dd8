/*
 * Machine-gun ability: each use starts a coroutine that spawns nine bullets as children of the
 * caster, 0.1 s apart, each crediting the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MachineGun : Ability
{
    public Projectile bullet;
    protected override void doAbility()
    {
        StartCoroutine("Shoot");
    }

    /// <summary>
    /// A burst lasts 0.8 s (nine shots, eight waits). Each use starts its own coroutine, so a
    /// timeCost under 0.8 lets bursts overlap.
    /// </summary>
    IEnumerator Shoot()
    {
        Instantiate(bullet, transform).player = player;
        yield return new WaitForSeconds(0.1f);
        Instantiate(bullet, transform).player = player;
        yield return new WaitForSeconds(0.1f);
        Instantiate(bullet, transform).player = player;
        yield return new WaitForSeconds(0.1f);
        Instantiate(bullet, transform).player = player;
        yield return new WaitForSeconds(0.1f);
        Instantiate(bullet, transform).player = player;
        yield return new WaitForSeconds(0.1f);
        Instantiate(bullet, transform).player = player;
        yield return new WaitForSeconds(0.1f);
        Instantiate(bullet, transform).player = player;
        yield return new WaitForSeconds(0.1f);
        Instantiate(bullet, transform).player = player;
        yield return new WaitForSeconds(0.1f);
        Instantiate(bullet, transform).player = player;
    }
}
