/*
 * Describes a bottle as a prefab resource name plus three stats: launch power, spin speed and
 * stability. Its getGameObject method loads that prefab from Resources whenever it is called. The
 * properties clamp the stats, but the constructor does not.
 */
using UnityEngine;

/// <summary>
/// Simple Data type that represents a Bottle and the necessary properties
/// </summary>
public class Bottle
{
    private string prefabResName;

    private int launchPower;
    private int spinSpeed;
    private int stability;

    /// <summary>
    /// Stores the arguments exactly as given without clamping, so a stat of 120 stays 120 until it
    /// is assigned through its property.
    /// </summary>
    public Bottle(string prefabResName, int launchPower, int spinSpeed, int stability)
    {
        this.prefabResName = prefabResName;
        this.launchPower = launchPower;
        this.spinSpeed = spinSpeed;
        this.stability = stability;
    }

    public string PrefabResName
    {
        get
        {
            return prefabResName;
        }

        set
        {
            prefabResName = value;
        }
    }

    public int LaunchPower
    {
        get
        {
            return launchPower;
        }

        set
        {
            // Clamps the stat to 0..100, so 150 is stored as 100 and -5 as 0. The SpinSpeed and
            // Stability setters follow the same rule.
            if (value < 0)
                launchPower = 0;
            else if (value > 100)
                launchPower = 100;
            else
                launchPower = value;
        }
    }

    public int SpinSpeed
    {
        get
        {
            return spinSpeed;
        }

        set
        {
            if (value < 0)
                spinSpeed = 0;
            else if (value > 100)
                spinSpeed = 100;
            else
                spinSpeed = value;
        }
    }

    public int Stability
    {
        get
        {
            return stability;
        }

        set
        {
            if (value < 0)
                stability = 0;
            else if (value > 100)
                stability = 100;
            else
                stability = value;
        }
    }

    public GameObject getGameObject()
    {
        // Loads the prefab again on each call. A missing resource gives null, and the explicit
        // cast throws if the loaded asset is not a GameObject.
        return (GameObject) Resources.Load(prefabResName);
    }

}
