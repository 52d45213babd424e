/*
 * Using it spends an item, locks its button group and starts FakeStrike; OnAirstrikeEnded clears
 * the strike flag and unlocks the group.
 */
using UnityEngine;


public class AirstrikeScript : UseableButton
{
    public override void UseItem()
    {
        base.UseItem();
        SetGroupAvailable(false);
        QualitySetter.AirStrikeStarted();
        FakeStrike.StartStrike(this);
    }

    public void OnAirstrikeEnded()
    {
        QualitySetter.AirStrikeEnded();
        SetGroupAvailable(true);
    }
}
