using UnityEngine;

public class SpawningBulletAttack : MonoBehaviour {

    public GameObject arrowPrefab;
    public Transform firePoint;
    public int damage=1;
    public float cooldown=1f;
    public AudioClip attackSfx;

    Animator anim;
    float cooldownCounter;


    void Awake()
    {
        anim = GetComponent <Animator>();
        // Starting at the full cooldown lets the first Attack fire at once.
        cooldownCounter = cooldown;
    }


    void FixedUpdate()
    {
        //если кулдаун башни не доходит до максимума, то запустить таймер кулдауна
        if (cooldownCounter < cooldown)
        {
            // The timer advances only in FixedUpdate, so it freezes while Time.timeScale is 0.
            cooldownCounter += Time.fixedDeltaTime;
        }
        
    }

    //атака башни, если враг находится в области радиуса башни, и прошел кулдаун
	public void Attack(Transform target)
    {

        //если башне прошел кулдайн то атаковать и занулить кулдаун
        if (cooldownCounter >= cooldown)
        {
            // The cooldown resets even when Fire spawns nothing because the target is gone or
            // dead.
            cooldownCounter = 0;
            Fire(target);
        }
    }

    //метод для стрельбы по противникам в области атаки башней
    public void Fire(Transform target)
    {
        //если у башни есть цель и цель еще жива
        if (target != null && target.GetComponent<EnemyHealth>().currentLife > 0)
        {
            GameObject _arrow = Instantiate(arrowPrefab, firePoint.position, firePoint.rotation);
            BaseBullet _bullet = _arrow.GetComponent<BaseBullet>();
            _bullet.SetDamage(damage);

            //стрелять по цели
            _bullet.Fire(target);

            //запускает анимацию атаки в аниматоре (если есть аниматор)
            if (anim != null)
            {
                anim.SetTrigger("Attack");
            }

            //если задан звук атаки
            //то запустить звук атаки
            if (attackSfx != null)
            {
            GetComponent<AudioSource>().PlayOneShot(attackSfx);
            }
        }
    }

}
