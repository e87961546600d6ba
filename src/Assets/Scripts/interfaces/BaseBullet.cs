/*
 * Projectile contract: the shooter calls SetDamage, then Fire sends it toward a target.
 */
using UnityEngine;

public interface BaseBullet
{
	void SetDamage(int damage);
	int GetDamage();
	void Fire(Transform target);
}
