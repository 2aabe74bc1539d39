/*
 * Drives the run scene: a countdown timer spawns a left-moving obstacle followed by a row of
 * smallers, and the static manager and audioSource let Player and Satellite reach it. Once
 * gameover is set, it shows the GameOver child and loads End when XButton is held after two
 * seconds.
 */
using UnityEngine;

public class RunManager : MonoBehaviour
{
    public static AudioSource audioSource;
    public static RunManager manager;

    Vector3 speed = new Vector3(-100, 0, 0);
    float timer = 0;

    public Rigidbody[] obstacles;
    public Rigidbody smallers;

    public bool gameover = false;
    public float gameOverTime = 0;

    // Use this for initialization
    void Start()
    {
        // manager and audioSource are set only here, so Play and calls through RunManager.manager
        // need this Start to have run.
        manager = this;
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;

        if (timer <= 0)
        {
            Rigidbody o;

            // Random.value can be exactly 1, giving index 2; no case matches, timer stays at or
            // below zero, and the next frame tries again.
            int obIndex = (int)(Random.value * 2);

            switch (obIndex)
            {
                case 0:
                    o = (Rigidbody)Instantiate(obstacles[0], new Vector3(180, -99, 0), Quaternion.identity);
                    o.rigidbody.AddForce(speed, ForceMode.VelocityChange);
                    timer = 1.9f;
                    break;
                case 1:
                    o = (Rigidbody)Instantiate(obstacles[1], new Vector3(180, -99, 0), Quaternion.identity);
                    o.rigidbody.AddForce(speed, ForceMode.VelocityChange);
                    timer = 3.3f;
                    break;
            }

            // sNum ranges from 0 to 15 and the loop runs through sNum inclusive, so 1 to 16
            // smallers spawn.
            int sNum = (int)(Random.value * 15);

            Debug.Log(sNum);

            for (int i = 0; i <= sNum; i++)
            {
                // Smallers are spaced 2 units apart from x 180; sNum = 3 places them at 180, 182,
                // 184 and 186.
                Instantiate(smallers, new Vector3(180 + 2 * i, -114, 0), Quaternion.identity);
            }
        }

        if (gameover)
        {
            transform.FindChild("GameOver").renderer.enabled = true;

            gameOverTime += Time.deltaTime;

            // GetButton checks whether the button is held, so holding XButton moves to End as soon
            // as two seconds have passed.
            if (gameOverTime > 2 && Input.GetButton("XButton"))
            {
                Application.LoadLevel("End");
            }
        }
    }

    public void Play(AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }
}
