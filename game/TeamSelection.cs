using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TeamSelection : MonoBehaviour
{
    /// <summary>
    /// Needs seven slots; slot 0 is the template.
    /// </summary>
    public TeamFlag[] teamFlags;

    // Start is called before the first frame update
    void Start()
    {
        teamFlags[0].rectTransform = teamFlags[0].GetComponent<RectTransform>();
        // references (1 to 6) are the cloned countries (this can be easily scalable for more countries)
        for (int index = 1; index < 7; index++)
        {
            // initializing all teamFlags
            teamFlags[index] = Instantiate(teamFlags[0]).GetComponent<TeamFlag>(); // cloning has to be done here
            // Passing false keeps local values, so the offsets below are in the parent's space.
            teamFlags[index].transform.SetParent(teamFlags[0].transform.parent, false);
            teamFlags[index].rectTransform = teamFlags[index].GetComponent<RectTransform>();

            // deciding local coordinates for the flags: odd ones go right, even ones go left
            if (index % 2 == 1)
            {
                if (index == 1)
                {
                    teamFlags[index].rectTransform.localPosition = teamFlags[0].rectTransform.localPosition + new Vector3(
                        50, 0, 0
                    );
                }
                else
                {
                    // Reads the flag two back, which is already placed: a template at x puts odd
                    // flags at x+50, x+100, x+150 and even ones at x-50, x-100, x-150.
                    teamFlags[index].rectTransform.localPosition = teamFlags[index - 2].rectTransform.localPosition + new Vector3(
                        50, 0, 0
                    );
                }


            }
            else
            {
                if (index == 2)
                {
                    teamFlags[index].rectTransform.localPosition = teamFlags[0].rectTransform.localPosition + new Vector3(
                        -50, 0, 0
                    );
                }
                else
                {
                    teamFlags[index].rectTransform.localPosition = teamFlags[index - 2].rectTransform.localPosition + new Vector3(
                        -50, 0, 0
                    );
                }

            }


        }


    }

    // Update is called once per frame
    void Update()
    {

    }
}
