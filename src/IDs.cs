/*
 * Holds one integer id, set on the object or by other code.
 */
using UnityEngine;

public class IDs : MonoBehaviour
{
    public int id ;
}
