/*
 * A powerup entry read from XML: a value, a probability, an expiration time and display texts.
 * Each field defaults to zero or empty when its attribute is missing.
 */
using System.Xml;
using UnityEngine;


public class PowerupItem : Item
{
    // .xml attributes.
    private float m_value;
    private float m_probability;
    private float m_expirationTime;
    private string m_text;
    private string m_hudImage;
    private string m_hudMessage;

    public override void FromNode(XmlNode node)
    {
        base.FromNode(node);
        m_value = ReadFloat(node, "value", 0.0f);
        m_probability = ReadFloat(node, "probability", 0.0f);
        m_expirationTime = ReadFloat(node, "expirationTime", 0.0f);
        m_text = ReadString(node, "text", "");
        m_hudImage = ReadString(node, "hudImage", "");
        m_hudMessage = ReadString(node, "hudMessage", "");
    }

    public float Value { get { return m_value; } }
    public float ExpirationTime { get { return m_expirationTime; } }
    public string HudImage { get { return m_hudImage; } }
    public string HudMessage { get { return m_hudMessage; } }

    /// <summary>
    /// The only property with a setter, so the probability can be changed at run time after the XML
    /// is read.
    /// </summary>
    public float Probability
    {
        get
        {
            return m_probability;
        }
        set 
        {
            m_probability = value;
        }
    }
}
