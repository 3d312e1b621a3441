/*
 * Makes sure TruckMeshes is active while this component is enabled and re-aims the arrow. On
 * disable, it undoes only an activation it made itself.
 */
using UnityEngine;

public class enableSelectedTruck : MonoBehaviour
{
    public GameObject TruckMeshes;
    public ArrowHandlerScript arrowTarget;
    private int currentTruck;
    private bool alreadyActive;

    void OnEnable()
    {

        currentTruck = PlayerPrefs.GetInt("Selected Bus", 1);


        if (!TruckMeshes.activeInHierarchy)
        {
            TruckMeshes.SetActive(true);
            alreadyActive = false;
        }
        else
        {
            // The meshes were already on before this component was enabled, so OnDisable leaves
            // them on.
            alreadyActive = true;
        }
        arrowTarget.ChangeTargetTransform();
    }



    void OnDisable()
    {
        if (!alreadyActive)
        {
            TruckMeshes.SetActive(false);
        }
    }
}
