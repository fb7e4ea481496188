using UnityEngine;

public class CenterOfMass : MonoBehaviour
{
    public GameObject centerOfMassObj;

    void Start ()
    {
        GetComponent<Rigidbody2D> ().centerOfMass = transform.InverseTransformPoint(centerOfMassObj.transform.position);
    }
	
    // Update is called once per frame
    void Update ()
    {

    }
}
