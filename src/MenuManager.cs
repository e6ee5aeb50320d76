/*
 * Exposes the most recently awoken MenuManager through a static Instance. Start calls setup, which
 * is empty.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    static MenuManager instance = null;

    public static MenuManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        // A later Awake overwrites this reference, with no duplicate check.
        instance = this;
    }


	void Start ()
    {
        setup();

    }
	
	void Update ()
    {


	}

    void setup()
    {
    }
}
