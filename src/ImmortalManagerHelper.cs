/*
 * Creates a persistent object named ImmortalManager from the prefab if none with that name exists
 * yet, then destroys this helper object.
 */
using UnityEngine;

public class ImmortalManagerHelper : MonoBehaviour
{
    public GameObject immortalPrefab;

    void Awake()
    {
        if (GameObject.Find("ImmortalManager") == null)
        {
            GameObject immortalManager = Instantiate(immortalPrefab);
            immortalManager.name = "ImmortalManager";
            DontDestroyOnLoad(immortalManager);
        }

        // Runs in both cases, so the helper never outlives its first frame.
        Destroy(gameObject);
    }
	
}
