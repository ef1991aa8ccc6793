/*
 * Shows a whole number as text on this object's TextMesh; Awake caches the mesh and starts the
 * display at 0.
 */
using UnityEngine;

public class CheeseCompteur : MonoBehaviour
{
    TextMesh textMesh;

    void Awake()
    {
        textMesh = GetComponent<TextMesh>();
        updateHUD();
    }

    public void updateHUD(int CheeseCounter = 0) {
        textMesh.text = CheeseCounter + string.Empty;
    }
}
