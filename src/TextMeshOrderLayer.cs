/*
 * Applies orderLayer to this object's MeshRenderer sorting order once, at Start.
 */
using UnityEngine;

public class TextMeshOrderLayer : MonoBehaviour
{
    public int orderLayer = 30;

    private void Start()
    {
        GetComponent<MeshRenderer>().sortingOrder = orderLayer;
    }
}
