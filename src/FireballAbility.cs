/*
 * Launches a fireball as a child of the caster with the caster's rotation, and credits the player
 * with its explosion.
 */
using UnityEngine;

public class FireballAbility : Ability
{
    public Explosion FireBall;
    protected override void doAbility()
    {
        Explosion ball = Instantiate(FireBall, transform);
        ball.transform.rotation = transform.rotation;
        ball.player = player;
    }
}
