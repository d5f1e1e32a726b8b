/*
 * Switches a star between shining and gray by making exactly one of two objects active.
 */
using UnityEngine;

public class FbJieSuanStarItem : MonoBehaviour
{

    public GameObject objShineStar;
    public GameObject objGrayStar;

    private bool isShine = false;

    public bool IsShine
    {
        get
        {
            return isShine;
        }
        set
        {
            // The setter updates both objects on every assignment, even when the value is
            // unchanged.
            isShine = value;

            if (isShine)
            {
                objShineStar.SetActive(true);
                objGrayStar.SetActive(false);
            }
            else
            {
                objShineStar.SetActive(false);
                objGrayStar.SetActive(true);
            }
        }
    }

}
