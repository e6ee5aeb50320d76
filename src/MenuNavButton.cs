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
            throw new NotImplementedException();
        }
    }

    public List<AreaHelper> areasAroundButton = new List<AreaHelper>();
    public List<MenuNavButton> buttonsAround = new List<MenuNavButton>();

    public Bounds ButtonBounds
    {
        get { throw new NotImplementedException(); }
    }

    public MenuNavButton GetButtonFromDirection(MenuDirection dir)
    {
        throw new NotImplementedException();
    }

    public void AddButton(MenuNavButton btn, MenuDirection dir)
    {
        throw new NotImplementedException();
    }

    public MenuNavButton FindNearestInDirection(MenuDirection dir)
    {
        throw new NotImplementedException();
    }

    public void ClearButton()
    {
        throw new NotImplementedException();
    }

    public void Activate()
    {
        throw new NotImplementedException();
    }
}
