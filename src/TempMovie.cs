/*
 * Empty behaviour whose Start and Update do nothing.
 */
using MMT;
using UnityEngine;

public class TempMovie : MonoBehaviour
{
    
    void Start ()
    {
    }
	
	void Update ()
    {
	}

}
