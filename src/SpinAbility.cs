/*
 * Spawns a projectile parented to this object and nearly stops the player for 0.4 s by dividing
 * speed by 100, then multiplying it back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpinAbility : Ability
{
    public Projectile damager;
    protected override void doAbility()
    {
        Projectile bullet = Instantiate(damager, transform);
        bullet.player = player;
        player.speed /= 100;
        StartCoroutine("ChangeSpeedBack");

    }

    private IEnumerator ChangeSpeedBack()
    {
        yield return new WaitForSeconds(0.4f);
        player.speed *= 100; 
    }
}
