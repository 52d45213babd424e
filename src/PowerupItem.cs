using UnityEngine;


/// <summary>
/// Power-up data. Of its fields, only the probability can be set from outside.
/// </summary>
public class PowerupItem : Item
{
    // .xml attributes.
    private float m_value;
    private float m_probability;
    private float m_expirationTime;
    private string m_text;
    private string m_hudImage;
    private string m_hudMessage;

    public float Probability
    {
        set 
        {
            m_probability = value;
        }
    }
}
