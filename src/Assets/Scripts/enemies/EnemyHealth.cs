using UnityEngine;

public class EnemyHealth : MonoBehaviour {

    public int currentLife;
    //монеты игроку за убийство врага
    public int coin;

    //попадание по врагу: отнять жизнь и мигнуть, при 0 жизни враг умирает (один раз)
    public void TakeDamage(int damage)
    {
        // A hit after death does nothing, so the enemy count and the coins change only once.
        if (currentLife <= 0)
        {
            return;
        }

        currentLife -= damage;
        StartCoroutine(MMImage.Flicker(GetComponent<Renderer>(), Color.red, 0.1f, 0.4f));

        if (currentLife <= 0)
        {
            GameManager._instance.remainEnemy--;
            GameManager._instance.MoreCoin(coin);
            Destroy(gameObject);
        }
    }
}
