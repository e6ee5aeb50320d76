// Builders the scene layouts and prefabs share: a named object under a parent, and a text on one.
using UnityEngine;

public static class Layout
{
    public static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, bool active = true)
    {
        GameObject obj = new GameObject(name);
        if (parent != null)
        {
            obj.transform.parent = parent.transform;
        }

        obj.transform.localPosition = new Vector3(x, y, 0f);
        obj.SetActive(active);
        return obj;
    }

    public static TextMesh Text(string name, GameObject parent, string text, float x = 0f, float y = 0f)
    {
        TextMesh mesh = Obj(name, parent, x, y).AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }
}
