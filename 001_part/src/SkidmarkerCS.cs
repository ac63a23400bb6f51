using UnityEngine;

/// <summary>
/// Lays a skid mark behind a wheel while the car skids on concrete, where the skid particles are
/// off. Each skid is one line left in the world; a parked car lays none.
/// </summary>
public class SkidmarkerCS : MonoBehaviour
{
    public float markWidth = 0.3f;
    public float pointSpacing = 0.25f;
    bool parked;
    LineRenderer mark;
    int points;
    Vector3 lastPoint;

    public void SetParked(bool isParked)
    {
        parked = isParked;
    }

    /// <summary>
    /// Called every grounded frame: true extends the current mark (or starts one), false ends it.
    /// </summary>
    public void UseSkid(bool onConcrete)
    {
        if (parked || !onConcrete)
        {
            mark = null;
            return;
        }
        Vector3 point = transform.position;
        if (mark == null)
        {
            mark = new GameObject("skidmark").AddComponent<LineRenderer>();
            mark.SetWidth(markWidth, markWidth);
            points = 0;
        }
        else if ((point - lastPoint).magnitude < pointSpacing)
            return;
        points++;
        mark.SetVertexCount(points);
        mark.SetPosition(points - 1, point);
        lastPoint = point;
    }
}
