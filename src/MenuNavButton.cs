using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A button reachable by pad or remote: its neighbours in each direction and what activating it does.
/// </summary>
public class MenuNavButton : MonoBehaviour
{
    public class AreaHelper
    {
        public Bounds Area;
        public List<MenuNavButton> ButtonsInArea;

        public void InitArea(Bounds area, List<MenuNavButton> buttonsInArea)
        {
            Area = area;
            ButtonsInArea = buttonsInArea;
        }
    }

    /// <summary>
    /// What the button is for: the handler called on the target when the button is activated.
    /// </summary>
    public GameObject Target;
    public string Handler;

    /// <summary>
    /// The nine areas around the button, as MenuNavWindow lays them out: 0 above-left, 1 above,
    /// 2 above-right, 3 left, 4 the button itself, 5 right, 6 below-left, 7 below, 8 below-right.
    /// </summary>
    public List<AreaHelper> areasAroundButton = new List<AreaHelper>();

    /// <summary>
    /// The neighbour in each direction, indexed by MenuDirection (UP, DOWN, LEFT, RIGHT); a null
    /// entry means there is none that way.
    /// </summary>
    public List<MenuNavButton> buttonsAround = new List<MenuNavButton>();

    /// <summary>
    /// The areas searched for each direction: the one straight that way first, then the two
    /// diagonal ones beside it.
    /// </summary>
    private static readonly int[][][] searchAreas =
    {
        new[] { new[] { 1 }, new[] { 0, 2 } },
        new[] { new[] { 7 }, new[] { 6, 8 } },
        new[] { new[] { 3 }, new[] { 0, 6 } },
        new[] { new[] { 5 }, new[] { 2, 8 } }
    };

    public Bounds ButtonBounds
    {
        get
        {
            Collider2D col2d = GetComponent<Collider2D>();
            if (col2d != null)
            {
                return col2d.bounds;
            }
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                return col.bounds;
            }
            return new Bounds(transform.position, Vector3.zero);
        }
    }

    public MenuNavButton GetButtonFromDirection(MenuDirection dir)
    {
        return (int)dir < buttonsAround.Count ? buttonsAround[(int)dir] : null;
    }

    public void AddButton(MenuNavButton btn, MenuDirection dir)
    {
        while (buttonsAround.Count <= (int)dir)
        {
            buttonsAround.Add(null);
        }
        buttonsAround[(int)dir] = btn;
    }

    /// <summary>
    /// The button whose centre is nearest to this one's among those straight in that direction
    /// (e.g. UP: area 1); only when there is none, the nearest in the two diagonal areas beside it
    /// (UP: areas 0 and 2). Null when both are empty.
    /// </summary>
    public MenuNavButton FindNearestInDirection(MenuDirection dir)
    {
        Vector3 center = ButtonBounds.center;
        foreach (int[] areas in searchAreas[(int)dir])
        {
            MenuNavButton nearest = null;
            float nearestDistance = float.MaxValue;
            foreach (int area in areas)
            {
                foreach (MenuNavButton btn in areasAroundButton[area].ButtonsInArea)
                {
                    float distance = Vector3.Distance(center, btn.ButtonBounds.center);
                    if (btn != this && distance < nearestDistance)
                    {
                        nearest = btn;
                        nearestDistance = distance;
                    }
                }
            }
            if (nearest != null)
            {
                return nearest;
            }
        }
        return null;
    }

    public void ClearButton()
    {
        areasAroundButton.Clear();
        buttonsAround.Clear();
    }

    public void Activate()
    {
        Target.SendMessage(Handler);
    }
}
