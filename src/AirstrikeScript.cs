using UnityEngine;


/// <summary>
/// Airstrike button item. OnAirstrikeEnded is its end callback.
/// </summary>
public class AirstrikeScript : UseableButton
{
    public override void UseItem()
    {
    }

    public void OnAirstrikeEnded()
    {
    }
}
