using UnityEngine;

public class Arrow : MonoBehaviour, BaseBullet {

    public float speed = 10f;
    int damage;
    Transform target;

    public void SetDamage(int damage)
    {
        this.damage = damage;
    }

    public int GetDamage()
    {
        return damage;
    }

    //выпустить стрелу в цель
    public void Fire(Transform target)
    {
        this.target = target;
    }

    //стрела летит к цели и наносит урон при попадании; если цели уже нет, стрела исчезает
    void Update ()
    {
        // A destroyed enemy compares equal to null, so an arrow whose target died in flight is
        // removed.
        if (target == null)
        {
            Destroy(gameObject);
            return;
        }

        transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        // MoveTowards lands exactly on the target once it is within one step (10 × 1/16 = 0.625
        // units), so the distance then reads 0.
        if (Vector3.Distance(transform.position, target.position) < 0.01f)
        {
            target.GetComponent<EnemyHealth>().TakeDamage(GetDamage());
            Destroy(gameObject);
        }
    }
}
