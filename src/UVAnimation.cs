using UnityEngine;

public class UVAnimation : MonoBehaviour
{
    Vector2 start;
    Vector2 size;
    float spacing;
    int lastFrame;
    bool loop;
    float frameTime;
    string animationName;
    int frame;
    float timer;

    // Update is called once per frame
    void Update()
    {
        // Frames 0..lastFrame follow one another every frameTime seconds, back to 0 when looping,
        // else the last one stays.
        if (lastFrame > 0)
        {
            timer += Time.deltaTime;

            if (timer >= frameTime)
            {
                timer -= frameTime;
                frame = frame < lastFrame ? frame + 1 : (loop ? 0 : lastFrame);
                Show();
            }
        }
    }

    // Shows the sheet cell at start, scaled to size. Each frame is the next cell along x.
    void Show()
    {
        renderer.material.mainTextureOffset = new Vector2(start.x + frame * (size.x + spacing), start.y);
        renderer.material.mainTextureScale = size;
    }

    // flag has no behaviour: no caller sets it.
    public void SetAnimation(Vector2 start, Vector2 size, float spacing, int lastFrame, bool loop, bool flag, float frameTime, string name)
    {
        // The animation already set under this name goes on unchanged.
        if (name == animationName)
        {
            return;
        }

        this.start = start;
        this.size = size;
        this.spacing = spacing;
        this.lastFrame = lastFrame;
        this.loop = loop;
        this.frameTime = frameTime;
        animationName = name;
        frame = 0;
        timer = 0;
        Show();
    }
}
