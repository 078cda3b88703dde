using UnityEngine;

/// <summary>
/// Timed power-up that spins in place and, after its lifetime, re-enables power-up spawning and
/// removes itself.
/// </summary>
public class SpecialPower : MonoBehaviour {
    public enum powerType
    {
        Tramble = 1,
        Hammer,
        Sword,
        Axe
    }
        ScoreScript scoreScript;
        public SpecialPower.powerType chosenPower;
        /// <summary>
        /// The timer is static, so every new power-up resets the clock for all that exist; the one
        /// spawned last sets when they all expire.
        /// </summary>
        static float timer;
        bool shouldDespawn;

        int lifeTime = 20; // how long does it take for an object to destroy itself

    // Use this for initialization
    void Awake()
    {
        timer = Time.time;
        scoreScript = FindObjectOfType(typeof(ScoreScript)) as ScoreScript;
    }

    // Update is called once per frame
    void Update()
    {
        if (!shouldDespawn)
        {
            //Check if life time is passed
            if (timer < Time.time - lifeTime)
            {
                shouldDespawn = true;
            }
            else
            {
                // Rotates a fixed 0.02 radians per frame, so the spin speed depends on frame rate.
                this.transform.RotateAroundLocal(Vector3.up, 0.02f);
            }
        }
        else
        {
            scoreScript.isPowerUpSpawnsEnabled = true;
            scoreScript.StartPowerSpawn();
            destroyMe();
        }
    }

    //Call upon destruction;
    public void destroyMe()
    {
        Destroy(this.gameObject);
    }
}
