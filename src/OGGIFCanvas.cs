/*
 * Component holding a circle template object assigned in the inspector.
 */
using UnityEngine;

public class OGGIFCanvas : MonoBehaviour
{
    public GameObject CircleTemplate;
}
