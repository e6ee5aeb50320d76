using UnityEngine;

public class ImmortalManagerHelper : MonoBehaviour
{
    public GameObject immortalPrefab;

    void Awake()
    {
        // Keeps one manager by name: a second copy is made only when none named "ImmortalManager"
        // exists.
        if (GameObject.Find("ImmortalManager") == null)
        {
            GameObject obj = Instantiate(immortalPrefab) as GameObject;
            obj.name = "ImmortalManager";
            DontDestroyOnLoad(obj);
        }

        // The helper removes itself either way.
        Destroy(gameObject);
    }
	
}
