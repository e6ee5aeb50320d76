using UnityEngine;

/// <summary>
/// Log levels of the plugin manager's logger, from the most verbose; a level prints when it is at
/// least the current one.
/// </summary>
public enum PMLogLevel
{
    DEBUG,
    NORMAL,
    WARNING,
    ERROR
}

/// <summary>
/// Log levels of the game services plugin.
/// </summary>
public enum GPLogLevel
{
    VERBOSE,
    INFO,
    WARNING,
    ERROR
}

/// <summary>
/// One remote parameter of the plugin manager's configuration.
/// </summary>
public class PMXmlValue
{
}

/// <summary>
/// An app that the cross promotion offers.
/// </summary>
public class PMCrossPromoApplication
{
}

/// <summary>
/// A collider that the plugin GUI's drag observers hit test.
/// </summary>
public class ObserverColliderPMGUI : MonoBehaviour
{
}
