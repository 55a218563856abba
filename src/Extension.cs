/*
 * Extension helpers for MonoBehaviour and GameObject: shortcuts to two singleton instances, 2D
 * rotation toward a point, decimal rounding, grey tinting and layer-mask tests.
 */
using UnityEngine;

public static class Extension
{
    public static map.Map_Sub map_Sub(this MonoBehaviour m)
    {
        return map.Map_Sub.Instance;
    }
    public static GamePlay_Control gamePlay_Control(this MonoBehaviour m)
    {
        return GamePlay_Control.Instance;
    }

    public static void LookAt(this GameObject g, Vector3 posLookAt)
    {
        Vector3 pos = g.transform.position;
        posLookAt.z = pos.z;
        Vector2 direction = posLookAt - pos;
        // Vector2.Angle is unsigned (0 to 180), so the sign comes from whether the target is
        // below. A target at (0,-1) from the origin gives 90, flipped to -90.
        float newAngle = Vector2.Angle(direction, Vector2.right);
        if (posLookAt.y < pos.y)
        {
            newAngle = -newAngle;
        }
        g.transform.eulerAngles = new Vector3(0, 0, newAngle);
    }

    public static float Round(this float x, int countDecimal)
    {
        float f = Mathf.Pow(10, countDecimal);
        return Mathf.Round(x * f) / f;
    }
    public static void SetLight(this SpriteRenderer s, float value)
    {
        s.color = new Color(value, value, value, 1);
    }

    public static bool CompareLayer(this GameObject g, LayerMask layerMask)
    {
        // OR-ing in the object's layer bit leaves the mask unchanged only when that bit is already
        // set.
        return layerMask == (layerMask | 1 << g.layer);
    }
    public static LayerMask layerMask(this GameObject g)
    {
        return LayerMask.GetMask(LayerMask.LayerToName(g.layer));
    }
}
