/*
 * Counts lifeTime seconds down each frame, then deactivates its GameObject and returns it to the
 * EasyObjectPool.
 */
using UnityEngine;

public class ParticlesLifeTimer : MonoBehaviour
{
    float timer;
    public float lifeTime = 1;
    void Start()
    {
        timer = lifeTime;
    }

    void Update()
    {
        timer -= Time.deltaTime;
        if (timer < 0)
        {
            // Start runs only once per component, so a pooled object reused later depends on this
            // reset to get a full lifetime again.
            timer = lifeTime;
            gameObject.SetActive(false);
            MarchingBytes.EasyObjectPool.instance.ReturnObjectToPool(gameObject);
        }
    }
}
