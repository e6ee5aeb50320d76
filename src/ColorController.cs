using UnityEngine;

public enum ColorTheme
{
    Normal = 0,
    Easy = 1
}

public enum ColorAccent
{
    Main
}

/// <summary>
/// Holds the colour theme of the current mode: normal or easy.
/// </summary>
public static class ColorController
{
    public static ColorTheme CurrentTheme = ColorTheme.Normal;

    public static void SwitchColor(ColorTheme theme)
    {
        CurrentTheme = theme;
    }

    public static Color PickThemeColor(ColorTheme theme, ColorAccent accent)
    {
        if (theme == ColorTheme.Easy)
        {
            return new Color(30.0f / 255.0f, 158.0f / 255.0f, 168.0f / 255.0f);
        }

        return new Color(247.0f / 255.0f, 103.0f / 255.0f, 96.0f / 255.0f);
    }
}
