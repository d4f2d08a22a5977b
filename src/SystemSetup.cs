using UnityEngine;

public class SystemSetup : MonoBehaviour
{

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        // Both settings are global and apply from Start onward in every scene.
        Application.targetFrameRate = 60;
        // About eight times Unity's default of -9.81.
        Physics.gravity = new Vector3(0, -80, 0);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
