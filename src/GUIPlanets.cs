/*
 * Chooses one of three planet sprites for a GUI element from shipType when it starts.
 */
using UnityEngine;

public class GUIPlanets : MonoBehaviour
{
    public ShipType shipType;

    // Use this for initialization
    void Start()
    {
        UVAnimation anim = GetComponent<UVAnimation>();

        // Any ShipType other than the three planet values matches no case, so SetAnimation is
        // never called and the sprite stays unset.
        switch (shipType)
        {
            case ShipType.planet_red:
                // The three planets use the same size and row and differ only in the first offset,
                // which steps by 0.140625.
                anim.SetAnimation(new Vector2(0, 0.28125f), new Vector2(0.125f, 0.125f), 0.015625f, 0, false, false, 0.2f, "Ship");
                break;
            case ShipType.planet_blue:
                anim.SetAnimation(new Vector2(0.140625f, 0.28125f), new Vector2(0.125f, 0.125f), 0.015625f, 0, false, false, 0.2f, "Ship");
                break;
            case ShipType.planet_green:
                anim.SetAnimation(new Vector2(0.28125f, 0.28125f), new Vector2(0.125f, 0.125f), 0.015625f, 0, false, false, 0.2f, "Ship");
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
