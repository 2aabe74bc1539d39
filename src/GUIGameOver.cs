using UnityEngine;

public class GUIGameOver : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        UVAnimation anim = GetComponent<UVAnimation>();

        anim.SetAnimation(new Vector2(0, 0.421875f), new Vector2(0.5f, 0.25f), 0.015625f, 0, false, false, 0, "GameOver");
    }

    // Update is called once per frame
    void Update()
    { 
        // The screen shows only in SpaceScene once LevelManager reports game over. Nothing here
        // hides it again.
        if(Application.loadedLevelName == "SpaceScene" && LevelManager.manager.gameover)
        {
            renderer.enabled = true;
        }
    }
}
