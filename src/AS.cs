using UnityEngine;

public class AS : MonoBehaviour
{
    public AudioSource audioSource;
    public static AS me;
    public AudioClip intro;

    // Use this for initialization
    void Start()
    {
        audioSource = GetComponent<AudioSource>();

        // me is the last instance started. The intro clip plays only when the MainMenu scene is
        // loaded.
        me = this;

        if (Application.loadedLevelName == "MainMenu")
        {
            Play(intro);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Play(AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }
}
