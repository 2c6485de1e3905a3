using UnityEngine;

/// <summary>
/// Holds no behaviour. It only marks the object.
/// </summary>
public class FacebookButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
