/*
 * Shows the Scores counts on the end screen and returns to MainMenu when XButton is pressed.
 */
using UnityEngine;

public class End : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Each count is split into hundreds, tens and units digits, one child Number each; for 347
        // this gives 347/100=3, 347%100/10=4 and 347%100%10=7.
        transform.FindChild("ShipH").GetComponent<Number>().SetNumber(Scores.shipsDestroyed / 100);
        transform.FindChild("ShipD").GetComponent<Number>().SetNumber(Scores.shipsDestroyed % 100 / 10);
        transform.FindChild("ShipS").GetComponent<Number>().SetNumber(Scores.shipsDestroyed % 100 % 10);

        // Planets get only the units digit, so a count of 12 shows as 2.
        transform.FindChild("PlanetS").GetComponent<Number>().SetNumber(Scores.planetsDestroyed % 100 % 10);

        transform.FindChild("SmallH").GetComponent<Number>().SetNumber(Scores.smallersDestroyed / 100);
        transform.FindChild("SmallD").GetComponent<Number>().SetNumber(Scores.smallersDestroyed % 100 / 10);
        transform.FindChild("SmallS").GetComponent<Number>().SetNumber(Scores.smallersDestroyed % 100 % 10);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("XButton"))
        {
            Application.LoadLevel("MainMenu");
        }
    }
}
